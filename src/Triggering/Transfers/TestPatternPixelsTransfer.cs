/*
 * Carries a native pixel buffer and its dimensions for a test pattern; the caller assigns a frozen
 * BitmapSource, and Apply copies its pixels into the native buffer.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;

namespace ProPresenterCore.ProCore.Interop.Triggering.Transfers
{
    public class TestPatternPixelsTransfer : TriggerTransfer
    {
        public override ProTriggerTransferType TransferType => ProTriggerTransferType.TestPatternPixels;

        public int PixelWidth { get; }
        public int PixelHeight { get; }
        public int PixelStride { get; }

        public BitmapSource BitmapSource { get; set; }

        internal unsafe TestPatternPixelsTransfer(ProTestPatternPixelsTransfer.__Internal* native)
        {
            _dstPixels = native->pixels;

            PixelWidth = (int)native->pixelWidth;
            PixelHeight = (int)native->pixelHeight;
            PixelStride = (int)native->pixelStride;
        }

        unsafe internal override void Apply()
        {
            if (this.BitmapSource == null || !this.BitmapSource.IsFrozen)
                throw new NotSupportedException("Image property must be set and frozen before transfer.");
            
            // Copies the full width-by-height rectangle using the native stride, so the buffer
            // size passed is stride times height; a stride of 7680 and a height of 1080 give
            // 8,294,400 bytes.
            this.BitmapSource.CopyPixels(
                new Int32Rect(0, 0, this.PixelWidth, this.PixelHeight), 
                _dstPixels,
                this.PixelStride * this.PixelHeight, 
                this.PixelStride);
        }

        private IntPtr _dstPixels;
    }
}
