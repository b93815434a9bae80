/*
 * Reads a stop-monitoring record's slide ID, element ID and trigger handle from native memory in
 * the constructor. Nothing is written back, so Apply is empty.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using ProPresenterCore.ProCore.Interop.Triggering.Types;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers {
    public class StopExternalMonitorTransfer : TriggerTransfer {
        unsafe public StopExternalMonitorTransfer(ProStopMonitoringTransfer.__Internal* native) {
            _native = native;

            // Each Guid is read by reinterpreting the native ID bytes.
            this.SlideID = *(Guid *)native->slideID;
            this.ElementID = *(Guid *)native->elementID;
            this.TriggerHandle = new TriggerHandle(native->handle);
        }

        public override ProTriggerTransferType TransferType {
            get { return ProTriggerTransferType.StopExternalMonitor; }
        }

        private unsafe ProStopMonitoringTransfer.__Internal* _native = null;

        public Guid SlideID { get; }

        public Guid ElementID { get; }

        public TriggerHandle TriggerHandle { get; }

        internal override void Apply() {
            // Nothing to apply
        }
    }
}
