using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Google.Protobuf;
using Pro.Common.Mathematics;
using Pro.SerializationInterop.RVProtoData;
using ProPresenterCore.ProCore.Interop.Triggering.Types;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers {
    /// <summary>
    /// The alt slide transfer is used to substitute outgoing slides.
    /// <para/>
    /// ProPresenter will send one of these, filled out with the requested display size, to indicate the destination wants
    /// to use a different slide than the original one.
    /// </summary>
    public class AltSlideTransfer : TriggerTransfer {
        /// <inheritdoc />
        public unsafe AltSlideTransfer(ProAltSlideTransfer.__Internal* native) {
            // The native pointer is kept so that Apply can write the reply into the same record.
            this._native = native;
            // Reinterprets the native 16-byte ID field directly as a Guid.
            this.LookID = *(Guid*)native->lookID;
            this.ScreenID = *(Guid*)native->screenID;
            this.ScreenSize = new Vector2<double>(native->screenWidth, native->screenHeight);
            this.OriginalSlide = new ResourceAddress(native->originalSlide);
        }

        /// <inheritdoc />
        public override ProTriggerTransferType TransferType => ProTriggerTransferType.AltSlide;

        /// <summary>
        /// A reference to the look this transfer is making the request on behalf for.
        /// </summary>
        public Guid LookID { get; }

        /// <summary>
        /// The unique identifier for the screen who requested access to the alternative slide.
        /// </summary>
        public Guid ScreenID { get; }

        /// <summary>
        /// The size of the destination screen.
        /// </summary>
        public Vector2<double> ScreenSize { get; }

        /// <summary>
        /// The slide this request is asking for a replacement.
        /// </summary>
        public ResourceAddress OriginalSlide { get; }

        private unsafe ProAltSlideTransfer.__Internal* _native = null;

        /// <summary>
        /// The alternative slide to be used.
        /// </summary>
        public Slide AltSlide { get; set; }

        /// <summary>
        /// Runs after the handler has set AltSlide. If it stays null, the native reply fields are
        /// left untouched.
        /// </summary>
        internal override unsafe void Apply() {
            // A non-null Slide value indicates something should be propagated back to ProPresenter
            if (this.AltSlide != null) {
                // Find # of bytes of protocol buffer data to serialize
                var outSlideSize = this.AltSlide.CalculateSize();
                // Allocates the exact serialized size, so the buffer has no spare capacity.
                this._native->altSlideData = ProCore.DataTransferAlloc((uint) outSlideSize);
                // The size field must match the bytes written, because the native side reads
                // exactly this many.
                this._native->altSlideDataSize = (uint) outSlideSize;

                // Length and capacity are both the serialized size, so a write that exceeds the
                // calculated size throws instead of overrunning.
                var stream = new UnmanagedMemoryStream((byte*) this._native->altSlideData.ToPointer(), outSlideSize, outSlideSize, FileAccess.Write);
                this.AltSlide.WriteTo(stream);
            }
        }
    }
}
