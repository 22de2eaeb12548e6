/*
 * Converts pixel data between System.Drawing bitmaps and OpenCvSharp Mats by locking the bitmap's
 * memory and copying it row by row, using each side's own stride. ToMat asks MatTypeOfPixelFormat
 * for the Mat type, allocates a Mat of that type, and copies the bytes without reordering
 * channels. ReadColorMat loads a picture file, redraws it as 24bpp and passes it to ToMat, so
 * callers get a 3-channel Mat. MatToBitmapDirect copies 8-bit 3- or 4-channel Mats back into a new
 * bitmap. ConvertToRgba is a separate, in-place channel swap.
 */
using OpenCvSharp;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace OpenCvOp
{
	public partial class FaceDetect : IDisposable
	{
		/// <summary>
		/// System.Drawing.Bitmap -> OpenCvSharp.Mat
		/// </summary>
		/// <param name="bitmap"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Mat ToMat(Bitmap bitmap)
		{
			if (bitmap == null) throw new System.ArgumentNullException(nameof(bitmap));

			// The bitmap is locked in its own pixel format so the bytes arrive unconverted. The
			// finally block unlocks it even when the format lookup below throws.
			var bd = bitmap.LockBits( new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, bitmap.PixelFormat);

			try
			{
				// Unsupported formats throw NotSupportedException here, before any Mat is
				// allocated.
				var type = MatTypeOfPixelFormat(bitmap.PixelFormat);

				var mat = new Mat(bitmap.Height, bitmap.Width, type);

				// Rows are addressed through each buffer's stride rather than width times
				// channels, because GDI+ pads bitmap rows to a multiple of 4 bytes. For example, a
				// 5-pixel 24bpp row holds 15 bytes but has a stride of 16.
				var strideBitmap = bd.Stride;
				var strideMat = (int)mat.Step();
				var height = bitmap.Height;
				var width = bitmap.Width;

				var ptrBitmap = bd.Scan0;
				var ptrMat = mat.Data;

				var rgb = bitmap.PixelFormat == PixelFormat.Format24bppRgb;
				var alpha = bitmap.PixelFormat == PixelFormat.Format32bppArgb;

				unsafe
				{
					var bytesBitmap = (byte*)ptrBitmap.ToPointer();
					var bytesMat = (byte*)ptrMat.ToPointer();

					if (rgb)
					{
						for (int y = 0; y < height; y++)
						{
							var scanlineBitmap = bytesBitmap + y * strideBitmap;
							var scanlineMat = bytesMat + y * strideMat;

							for (int x = 0; x < width; x++)
							{
								// Bytes keep their order: 24bpp bitmap memory is blue, green, red,
								// which is already OpenCV's BGR order.
								scanlineMat[x * 3 + 0] = scanlineBitmap[x * 3 + 0];
								scanlineMat[x * 3 + 1] = scanlineBitmap[x * 3 + 1];
								scanlineMat[x * 3 + 2] = scanlineBitmap[x * 3 + 2];
							}
						}
					}
					else if (alpha)
					{
						for (int y = 0; y < height; y++)
						{
							var scanlineBitmap = bytesBitmap + y * strideBitmap;
							var scanlineMat = bytesMat + y * strideMat;

							for (int x = 0; x < width; x++)
							{
								scanlineMat[x * 4 + 0] = scanlineBitmap[x * 4 + 0];
								scanlineMat[x * 4 + 1] = scanlineBitmap[x * 4 + 1];
								scanlineMat[x * 4 + 2] = scanlineBitmap[x * 4 + 2];
								scanlineMat[x * 4 + 3] = scanlineBitmap[x * 4 + 3];
							}
						}
					}
					else
					{
						// This branch serves 8bpp indexed and 32bpp RGB. Copying only up to the
						// shorter stride keeps every row's reads and writes inside both buffers,
						// and any padding bytes within that length come along.
						int rowLength = Math.Min(strideBitmap, strideMat);
						for (int y = 0; y < height; y++)
						{
							var scanlineBitmap = bytesBitmap + y * strideBitmap;
							var scanlineMat = bytesMat + y * strideMat;

							for (int x = 0; x < rowLength; x++)
							{
								scanlineMat[x] = scanlineBitmap[x];
							}
						}
					}
				}
				// The Mat owns its own buffer, so it stays valid after UnlockBits. The caller is
				// responsible for disposing it.
				return mat;
			}
			finally
			{
				bitmap.UnlockBits(bd);
			}
		}

		/// <summary>
		/// A picture file as a 3-channel Mat, read through System.Drawing: under Mono, once System.Drawing has loaded
		/// the system's JPEG library, OpenCV's own JPEG reads resolve into it and come back empty.
		/// </summary>
		private static Mat ReadColorMat(string path)
		{
			// Drawing into a fresh 24bpp bitmap turns any source format into ToMat's three-byte
			// path, so the result is always CV_8UC3.
			using (var file = new Bitmap(path))
			using (var color = new Bitmap(file.Width, file.Height, PixelFormat.Format24bppRgb))
			{
				using (var g = Graphics.FromImage(color))
					g.DrawImage(file, 0, 0, file.Width, file.Height);
				return ToMat(color);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static OpenCvSharp.MatType MatTypeOfPixelFormat(System.Drawing.Imaging.PixelFormat pixelFormat)
		{
			MatType type;
			PixelFormat format = pixelFormat;
			// The mapping is 24bpp RGB to CV_8UC3, 8bpp indexed to CV_8UC1, and 32bpp ARGB or
			// 32bpp RGB to CV_8UC4.
			if (format == System.Drawing.Imaging.PixelFormat.Format24bppRgb)
			{
				type = MatType.CV_8UC3;
			}
			else
			{
				if (format != System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
				{
					if (format != System.Drawing.Imaging.PixelFormat.Format32bppArgb)
					{
						if (format != System.Drawing.Imaging.PixelFormat.Format32bppRgb)
						{
							throw new NotSupportedException("unsupportted format:" + pixelFormat.ToString());
						}
					}
					type = MatType.CV_8UC4;
				}
				else
				{
					type = MatType.CV_8UC1;
				}
			}
			return type;

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ConvertToRgba(Mat mat, PixelFormat pixelFormat)
		{
			// The conversion overwrites the Mat in place. Formats other than these three leave it
			// unchanged.
			var noAlpha = pixelFormat == PixelFormat.Format24bppRgb || pixelFormat == PixelFormat.Format32bppRgb;
			if(noAlpha)
				Cv2.CvtColor(mat, mat, ColorConversionCodes.BGR2RGB);
			else if(pixelFormat == PixelFormat.Format32bppArgb)
				Cv2.CvtColor(mat, mat, ColorConversionCodes.BGRA2RGBA);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Bitmap MatToBitmapDirect(Mat mat)
		{
			// A 3-channel Mat becomes a 24bpp bitmap and a 4-channel Mat becomes 32bpp ARGB. Any
			// other type throws before a bitmap is created.
			if ((mat.Type() != MatType.CV_8UC3) && (mat.Type() != MatType.CV_8UC4))
			{
				throw new ArgumentException(nameof(mat) + ".Type() must be 8UC3 or 8UC4");
			}
			Bitmap bitmap = new Bitmap(mat.Width, mat.Height, (mat.Channels() == 3) ? PixelFormat.Format24bppRgb : PixelFormat.Format32bppArgb);

			BitmapData bd = bitmap.LockBits(new Rectangle(0, 0, mat.Width, mat.Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
			try
			{
				int strideMat = (int)mat.Step();

				bool hasAlpha = mat.Channels() != 3;
		
				IntPtr ptrBitmap = bd.Scan0;
				IntPtr ptrMat = mat.Data;

				unsafe
				{
					var bytesBitmap = (byte*)ptrBitmap.ToPointer();
					var bytesMat = (byte*)ptrMat.ToPointer();

					// Bytes are copied without reordering, so a Mat in BGR or BGRA order shows its
					// normal colors in the bitmap.
					for(int y = 0; y < mat.Rows; y++)
					{
						var scanline0 = bytesBitmap + y * bd.Stride;
						var scanline1 = bytesMat + y * strideMat;

						if(hasAlpha)
						{
							for(int x = 0; x < mat.Width; x++)
							{
								scanline0[x * 4 + 0] = scanline1[x * 4 + 0];
								scanline0[x * 4 + 1] = scanline1[x * 4 + 1];
								scanline0[x * 4 + 2] = scanline1[x * 4 + 2];
								scanline0[x * 4 + 3] = scanline1[x * 4 + 3];
							}
						}
						else
						{
							for(int x = 0; x < mat.Width; x++)
							{
								scanline0[x * 3 + 0] = scanline1[x * 3 + 0];
								scanline0[x * 3 + 1] = scanline1[x * 3 + 1];
								scanline0[x * 3 + 2] = scanline1[x * 3 + 2];
							}
						}
					}
				}

				// The bitmap is unlocked in the finally block before the caller receives it, and
				// the caller owns and disposes it.
				return bitmap;
			}
			finally
			{
				bitmap.UnlockBits(bd);
			}
		}
	}
}
