using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.UI.Utils
{
    /// <summary>
    /// Convolution filters on a bitmap, with the weights of a <see cref="ConvMatrix"/>.
    /// </summary>
    public static class BitmapFilter
    {
        /// <summary>
        /// Blurs the bitmap in place with the 3x3 Gaussian weights 1-2-1 / 2-w-2 / 1-2-1, w being the
        /// centre weight (0 takes only the neighbours).
        /// </summary>
        public static bool GaussianBlur(Bitmap b, int nWeight)
        {
            var m = new ConvMatrix();
            m.SetAll(1);
            m.Pixel = nWeight;
            m.TopMid = m.MidLeft = m.MidRight = m.BottomMid = 2;
            m.Factor = nWeight + 12;
            return Conv3x3(b, m);
        }

        /// <summary>
        /// Replaces each inner pixel's colour channels by the weighted sum of its 3x3 neighbourhood
        /// divided by Factor, plus Offset, clamped to 0..255. The border pixels and alpha are kept.
        /// </summary>
        public static bool Conv3x3(Bitmap b, ConvMatrix m)
        {
            if (m.Factor == 0)
            {
                return false;
            }
            var rect = new Rectangle(0, 0, b.Width, b.Height);
            var data = b.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            try
            {
                var src = new int[data.Stride / 4 * b.Height];
                Marshal.Copy(data.Scan0, src, 0, src.Length);
                var dst = (int[])src.Clone();
                int w = data.Stride / 4;
                int[] weights = { m.TopLeft, m.TopMid, m.TopRight, m.MidLeft, m.Pixel, m.MidRight, m.BottomLeft, m.BottomMid, m.BottomRight };
                for (int y = 1; y < b.Height - 1; y++)
                {
                    for (int x = 1; x < b.Width - 1; x++)
                    {
                        int r = 0, g = 0, bl = 0, k = 0;
                        for (int dy = -1; dy <= 1; dy++)
                        {
                            for (int dx = -1; dx <= 1; dx++, k++)
                            {
                                int p = src[(y + dy) * w + x + dx];
                                r += ((p >> 16) & 0xFF) * weights[k];
                                g += ((p >> 8) & 0xFF) * weights[k];
                                bl += (p & 0xFF) * weights[k];
                            }
                        }
                        int a = src[y * w + x] & unchecked((int)0xFF000000);
                        dst[y * w + x] = a | (Clamp(r / m.Factor + m.Offset) << 16) | (Clamp(g / m.Factor + m.Offset) << 8) | Clamp(bl / m.Factor + m.Offset);
                    }
                }
                Marshal.Copy(dst, 0, data.Scan0, dst.Length);
            }
            finally
            {
                b.UnlockBits(data);
            }
            return true;
        }

        private static int Clamp(int value)
        {
            return Math.Max(0, Math.Min(255, value));
        }
    }
}
