/*
 * Hands a slide element's state to managed code and lets the native side render it into
 * caller-supplied bitmaps. The constructor snapshots identifiers, timings, looping flags and links
 * from the native record. After RenderOffset, RenderSize, BitmapSource and SegmentSizes are set,
 * Apply calls the native performTransfer function. That function calls back into CopyPixels with a
 * segment index that selects which bitmap to copy from.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media.Imaging;
using Pro.Common.Collections;
using Pro.Common.Logging;
using Pro.Common.Mathematics;
using ProPresenterCore.ProCore.Interop.Triggering.Types;
using ProPresenterCore.ProCore.Interop.Utility;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers {
    /// <summary>
    /// The slide element transfer is used to render a slide element into the provided bitmap sources.
    /// </summary>
    /// <remarks>
    /// The native transfer function is invoked with the render offset, render size and segment sizes,
    /// and copies the pixels of each segment out of the matching bitmap source.
    /// </remarks>
    public class SlideElementTransfer : TriggerTransfer {
        public override ProTriggerTransferType TransferType => ProTriggerTransferType.SlideElement;

        /// <inheritdoc />
        public unsafe SlideElementTransfer(ProSlideElementTransfer.__Internal* native) {
            this._native = native;

            this.ElementID = *(Guid*) &native->elementID;
            this.ElementLayer = native->elementLayer;
            this.StageMessage = StringMarshalling.StringFromCString(native->stageMessage);
            // Native times are in seconds; for example, 90.5 becomes 1 minute 30.5 seconds.
            this.PresentationVideoTimeRemaining = TimeSpan.FromSeconds(native->presentationVideoTimeRemaining);
            this.AnnouncementVideoTimeRemaining = TimeSpan.FromSeconds(native->announcementVideoTimeRemaining);
            this.AudioTimeRemaining = TimeSpan.FromSeconds(native->audioTimeRemaining);
            // Only the exact value 1 counts as looping; any other value reads as false.
            this.PresentationVideoLooping = native->presentationVideoLooping == 1;
            this.AnnouncementVideoLooping = native->announcementVideoLooping == 1;
            this.AudioLooping = native->audioLooping == 1;
            this.SlideLink = new ResourceAddress(native->slideLink);
            this.ActivePlaylistItemLink = new ResourceAddress(native->activePlaylistItemLink);
            // Copies the native text reveal index as given.
            this.TextRevealIndex = (int) native->textRevealIndex;
        }

        public Vector RenderOffset { get; set; }

        public Vector RenderSize { get; set; }

        public Guid ElementID { get; }

        public ProSlideElementLayer ElementLayer { get; }

        public string StageMessage { get; }

        public TimeSpan PresentationVideoTimeRemaining { get; }

        public TimeSpan AnnouncementVideoTimeRemaining { get; }

        public TimeSpan AudioTimeRemaining { get; }

        public bool PresentationVideoLooping { get; }

        public bool AnnouncementVideoLooping { get; }

        public bool AudioLooping { get; }

        public List<BitmapSource> BitmapSource { set; get; }

        public bool UpdatesRequired { set; get; }

        public ResourceAddress SlideLink { get; }

        public ResourceAddress ActivePlaylistItemLink { get; }

        public int TextRevealIndex { get; }

        public int[] SegmentSizes { set; get; }
        private readonly unsafe ProSlideElementTransfer.__Internal* _native = null;

        internal override unsafe void Apply() {
            // The provided bitmap source(s) must have been frozen before the pixels are copied.
            if (this.BitmapSource != null && !this.BitmapSource.Empty() &&
                this.BitmapSource[0].IsFrozen == false) {
                throw new InvalidOperationException("Failed to render transfer slide element data. BitmapSource is not frozen.");
            }

            ProSlideElementTransferFunc performTransfer =
                Marshal.GetDelegateForFunctionPointer<ProSlideElementTransferFunc>(this._native->performTransfer);

            // The callback delegate is held in a local and a GCHandle so it is not collected while
            // native code may call through its function pointer. The handle is freed once
            // performTransfer returns, so the pointer must not be used after that.
            ProSlideElementPixelCopyCallback callback = CopyPixels;
            var pin = GCHandle.Alloc(callback);

            var pPixelCopyFunctionPtr = Marshal.GetFunctionPointerForDelegate(callback);

            try {
                // With null SegmentSizes, fixed yields a null pointer and the count passed is 0.
                var segmentSizesLength = this.SegmentSizes != null ? this.SegmentSizes.Length : 0;

                fixed (int* pSegmentSize = this.SegmentSizes) {
                    // The render size is truncated to whole pixels (for example, 1920.7 becomes
                    // 1920), while the offset keeps its fraction as a float. The IntPtr.Zero user
                    // data reaches CopyPixels, which does not use it.
                    performTransfer(new IntPtr(this._native), (float) this.RenderOffset.X,
                        (float) this.RenderOffset.Y, (int) this.RenderSize.X, (int) this.RenderSize.Y,
                        pPixelCopyFunctionPtr, segmentSizesLength, pSegmentSize, IntPtr.Zero);
                }
            }
            finally {
                pin.Free();
            }
        }

        private void CopyPixels(IntPtr pixelCopyUserData, int pixelWidth, int pixelHeight,
            int pixelStride, int segmentIndex, IntPtr pixels) {
            try {
                // segmentIndex must fall within BitmapSource; an out-of-range index throws and is
                // handled by the catch below.
                var targetSource = this.BitmapSource[segmentIndex];

                var copyRect = new Int32Rect(0, 0, pixelWidth, pixelHeight);

                // Copies the top-left pixelWidth by pixelHeight region; the buffer size is stride
                // times height, so stride 7680 and height 1080 give 8294400 bytes.
                targetSource.CopyPixels(copyRect, pixels, pixelStride * pixelHeight, pixelStride);
            }
            catch (Exception e) {
                // The failure is logged with its parameters and stack trace, then rethrown
                // unchanged.
                Log.FatalError("CopyPixels failed with parameters {0} {1} {2} {3}",
                    pixelWidth, pixelHeight, pixelStride, segmentIndex);
                Log.FatalError("Exception provided stack trace: {0}", e.StackTrace);
                throw;
            }
        }
    }
}
