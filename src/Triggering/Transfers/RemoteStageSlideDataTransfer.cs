using System;
using ProPresenterCore.ProCore.Interop.Triggering.Types;
using ProPresenterCore.ProCore.Interop.Utility;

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

        /// <summary>
        /// Writes every text as a C string from the transfer allocator; a null text is written as a
        /// null pointer.
        /// </summary>
        internal override unsafe void Apply() {
            this._native->currentText = StringMarshalling.StringToCString(this.CurrentSlideText);
            this._native->currentNotes = StringMarshalling.StringToCString(this.CurrentSlideNotes);
            this._native->currentRTFNotes = StringMarshalling.StringToCString(this.CurrentSlideRTFNotes);
            *(Guid*) &this._native->nextID = this.NextSlideID;
            this._native->nextText = StringMarshalling.StringToCString(this.NextSlideText);
            this._native->nextNotes = StringMarshalling.StringToCString(this.NextSlideNotes);
            this._native->nextRTFNotes = StringMarshalling.StringToCString(this.NextSlideRTFNotes);
        }
    }
}
