using System.Diagnostics.CodeAnalysis;
using System.IO;
using Google.Protobuf;
using Pro.Common.Mathematics;
using Pro.SerializationInterop.RVProtoData;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers {
    /// <summary>
    /// The effective transition transfer is used to substitute the transition used for a media layer.
    /// </summary>
    /// <remarks>
    /// ProPresenter will send one of these, filled out with the specified media layer, 
    /// to allow the destination to provide
    /// a different transition.
    /// </remarks>
    public class EffectiveTransitionTransfer : TriggerTransfer {
        /// <inheritdoc />
        public unsafe EffectiveTransitionTransfer(ProTransitionTransfer.__Internal* native) {
            this._native = native;
            // The media layer is read once here; later changes on the native side are not seen.
            this.LayerIndex = this._native->mediaLayer;
        }

        /// <summary>
        /// Tells the dispatcher which transfer type this is, so it can be routed.
        /// </summary>
        public override ProTriggerTransferType TransferType => ProTriggerTransferType.EffectiveTransition;

        public ProLayerIndex LayerIndex { get; }
        private unsafe ProTransitionTransfer.__Internal* _native = null;
        /// <summary>
        /// When left null, the native transition fields stay as ProPresenter filled them.
        /// </summary>
        public Transition Transition { get; set; }

        /// <summary>
        /// Writes the serialized Transition into a newly allocated buffer and records its size.
        /// </summary>
        internal unsafe override void Apply() {
            if (this.Transition != null) {
                var outProtoSize = this.Transition.CalculateSize();

                this._native->transitionData = ProCore.DataTransferAlloc((uint) outProtoSize);
                this._native->transitionDataSize = (uint) outProtoSize;

                // The buffer is exactly the size of the protobuf, so a serialization mismatch
                // throws.
                var stream = new UnmanagedMemoryStream((byte*) this._native->transitionData, outProtoSize, outProtoSize,
                    FileAccess.Write);
                this.Transition.WriteTo(stream);
            }
        }
    }
}
