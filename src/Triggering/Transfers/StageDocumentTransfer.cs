/*
 * Supplies the stage display layout document to native code. Once StageDocument is set, Apply
 * serializes it with protobuf into a buffer of its exact encoded size and stores the pointer and
 * length in the native record. The constructor reads nothing from native memory and only keeps the
 * pointer.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Google.Protobuf;
using Pro.SerializationInterop.RVProtoData;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers {
    /// <summary>
    /// The stage document transfer is used to provide the stage
    /// display layout document to ProPresenter.
    /// </summary>
    public class StageDocumentTransfer : TriggerTransfer {
        /// <inheritdoc />
        public unsafe StageDocumentTransfer(ProStageDocumentTransfer.__Internal* native) {
            this._native = native;
        }

        /// <inheritdoc />
        public override ProTriggerTransferType TransferType => ProTriggerTransferType.StageDocument;

        public Stage.Types.Document StageDocument { get; set; }

        private unsafe ProStageDocumentTransfer.__Internal* _native = null;

        internal unsafe override void Apply() {
            // A null document leaves the native document pointer and size untouched.
            if (this.StageDocument != null) {
                var documentSize = this.StageDocument.CalculateSize();

                this._native->stageDocument = ProCore.DataTransferAlloc((uint) documentSize);
                this._native->stageDocumentSize = (uint) documentSize;

                var documentWriteStream = new UnmanagedMemoryStream((byte*) this._native->stageDocument.ToPointer(),
                    documentSize, documentSize, FileAccess.Write);

                this.StageDocument.WriteTo(documentWriteStream);
            }
        }
    }
}
