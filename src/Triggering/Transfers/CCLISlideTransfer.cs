/*
 * Exposes a native request for a replacement slide, with the destination size and the original
 * slide's address, and writes back a serialized slide if one is set. The constructor copies the
 * request fields out of the native record once; managed code then sets CCLISlide, and only Apply
 * moves it into native memory.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Google.Protobuf;
using Pro.Common.Mathematics;
using Pro.SerializationInterop.RVProtoData;
using ProPresenterCore.ProCore.Interop.Triggering.Types;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers {
    /// <summary>
    /// The ccli slide transfer is used to provide an alternative slide for an original slide.
    /// </summary>
    public class CCLISlideTransfer : TriggerTransfer {
        /// <summary>
        /// Keeps the native pointer so Apply can later write into the same record it was read from.
        /// </summary>
        public unsafe CCLISlideTransfer(ProCCLISlideTransfer.__Internal* native) {
            this._native = native;
            this.ScreenSize = new Vector2<double>(native->screenWidth, native->screenHeight);
            this.OriginalSlide = new ResourceAddress(native->originalSlide);
        }

        /// <inheritdoc />
        public override ProTriggerTransferType TransferType => ProTriggerTransferType.CCLISlide;

        /// <summary>
        /// The size of the destination screen.
        /// </summary>
        public Vector2<double> ScreenSize { get; }

        public ResourceAddress OriginalSlide { get; }
        private unsafe ProCCLISlideTransfer.__Internal* _native = null;

        public Slide CCLISlide { get; set; }

        internal override unsafe void Apply() {
            // When CCLISlide stays null, the native slide pointer and size keep their incoming
            // values.
            if (this.CCLISlide != null) {
                // The size is computed first so that the allocation and the stream both match it
                // exactly: the stream's length and capacity equal this count, so WriteTo fills the
                // buffer with no slack.
                var outSlideSize = this.CCLISlide.CalculateSize();

                this._native->ccliSlideData = ProCore.DataTransferAlloc((uint) outSlideSize);
                this._native->ccliSlideDataSize = (uint) outSlideSize;

                var stream = new UnmanagedMemoryStream((byte*) this._native->ccliSlideData.ToPointer(), outSlideSize,
                    outSlideSize, FileAccess.Write);

                this.CCLISlide.WriteTo(stream);
            }
        }
    }
}
