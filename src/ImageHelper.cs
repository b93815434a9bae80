/*
 * Encodes a WPF bitmap as a quality-90 JPEG and copies the bytes into a DataTransferAlloc block,
 * returning the pointer and length through the ref arguments.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Media.Imaging;

namespace ProPresenterCore.ProCore.Interop
{
	internal static class ImageHelper
	{
		public static void Encode(this BitmapSource source, ref IntPtr targetImage, ref uint targetSize)
		{
			if (source == null)
			{
				throw new ArgumentNullException(nameof(source));
			}

			var encoder = new JpegBitmapEncoder {QualityLevel = 90};
			encoder.Frames.Add(BitmapFrame.Create(source));

			using (var stream = new MemoryStream())
			{
				encoder.Save(stream);
				// The returned buffer can be longer than the written data, so only stream.Length
				// bytes are copied.
				var bytes = stream.GetBuffer();
				var length = (int) stream.Length;
				targetImage = ProCore.DataTransferAlloc((uint) length);
				targetSize = (uint) length;
				Marshal.Copy(bytes, 0, targetImage, length);
			}
		}
	}
}
