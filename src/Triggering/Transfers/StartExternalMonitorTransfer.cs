/*
 * Trigger transfer for starting external monitoring: the constructor reads the slide and element
 * GUIDs and a trigger handle from the native record, and Apply writes nothing back.
 */
using System;
using Pro.SerializationInterop.RVProtoData;
using ProPresenterCore.ProCore.Interop.Triggering.Types;
using ProPresenterCore.ProCore.Interop.Utility;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers
{
    public class StartExternalMonitorTransfer : TriggerTransfer
    {
        public override ProTriggerTransferType TransferType => ProTriggerTransferType.StartExternalMonitor;

        public Guid SlideID { get; }
        public Guid ElementID { get; }
        public TriggerHandle TriggerHandle { get; }

        public unsafe StartExternalMonitorTransfer(ProStartMonitoringTransfer.__Internal* native)
        {
            _native = native;
            // Reads 16 bytes at the slideID pointer as a Guid, so that pointer must address at
            // least 16 readable bytes.
            this.SlideID = *(Guid*)native->slideID;
            this.ElementID = *(Guid*)native->elementID;
            this.TriggerHandle = new TriggerHandle(native->handle);
        }

        unsafe internal override void Apply()
        {
        }

        private unsafe ProStartMonitoringTransfer.__Internal* _native;
    }
}
