using System;
using ProPresenterCore.ProCore.Interop.Triggering.Types;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers {
    /// <summary>
    /// The remote stage slide data transfer is used to provide current and next slide text and notes
    /// for a given slide address.
    /// </summary>
    public class RemoteStageSlideDataTransfer : TriggerTransfer {
        /// <inheritdoc />
        public unsafe RemoteStageSlideDataTransfer(ProRemoteStageSlideDataTransfer.__Internal* native) {
            // The slide address is the only input read from the native record.
            this._native = native;
            this.CurrentSlideAddress = new ResourceAddress(native->slideAddress);
        }

        /// <inheritdoc />
        public override ProTriggerTransferType TransferType => ProTriggerTransferType.RemoteStageSlideData;

        private unsafe ProRemoteStageSlideDataTransfer.__Internal* _native = null;

        /// <summary>
        /// Identifies the slide whose text and notes are requested.
        /// </summary>
        public ResourceAddress CurrentSlideAddress { get; }
        
        public string CurrentSlideText { set; get; }

        public string CurrentSlideNotes { set; get; }

        public string CurrentSlideRTFNotes { set; get; }

        /// <summary>
        /// Defaults to Guid.Empty when unset.
        /// </summary>
        public Guid NextSlideID { set; get; }

        public string NextSlideText { set; get; }

        public string NextSlideNotes { set; get; }

        public string NextSlideRTFNotes { set; get; }
    }
}
