using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media.Imaging;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers {
    /// <summary>
    /// The image request transfer is used to provide image data of a requested type.
    /// </summary>
    public class ImageRequestTransfer {
        /// <summary>
        /// The type of image to return.
        /// </summary>
        public ProImageRequestTransferType ImageType { get; }

        /// <summary>
        /// Reads the requested image type once, at construction time.
        /// </summary>
        unsafe public ImageRequestTransfer(ProImageRequestTransfer.__Internal* native) {
            this._native = native;
            this.ImageType = this._native->type;
        }

        /// <summary>
        /// A formatted bitmap representing the image to be returned.
        /// </summary>
        public BitmapSource Image { get; set; }
        /// <summary>
        /// The pointer field itself is readonly, but the record it points to is still written by
        /// Apply.
        /// </summary>
        private readonly unsafe ProImageRequestTransfer.__Internal* _native;

        /// <summary>
        /// With no Image, the native image fields are left unset.
        /// </summary>
        internal unsafe void Apply() {
            if (this.Image != null) {
                // Fills the native image pointer and size by reference, so both are set together.
                ImageHelper.Encode(this.Image, ref this._native->image, ref this._native->imageSize);
            }
        }
    }
}
