using System.Drawing;
using System.Drawing.Drawing2D;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Cutting and resizing of résumé page images.
    /// </summary>
    public static class ImageOperation
    {
        /// <summary>The part of the image at (x, y) of size w×h, clipped to the image; null when nothing is left.</summary>
        public static Bitmap Cut(Bitmap bmp, int x, int y, int w, int h)
        {
            Rectangle r = Rectangle.Intersect(new Rectangle(x, y, w, h), new Rectangle(0, 0, bmp.Width, bmp.Height));
            if (r.Width <= 0 || r.Height <= 0)
            {
                return null;
            }
            return bmp.Clone(r, bmp.PixelFormat);
        }

        /// <summary>The image drawn at w×h; mode 0 stretches it, any other mode keeps its proportions inside w×h.</summary>
        public static Bitmap ResizeImage(Bitmap bmp, int w, int h, int mode)
        {
            int dw = w, dh = h;
            if (mode != 0)
            {
                double scale = System.Math.Min((double)w / bmp.Width, (double)h / bmp.Height);
                dw = (int)(bmp.Width * scale);
                dh = (int)(bmp.Height * scale);
            }
            Bitmap result = new Bitmap(dw, dh);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(bmp, 0, 0, dw, dh);
            }
            return result;
        }
    }
}
