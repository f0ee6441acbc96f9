using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Momo
{
    /// <summary>
    /// A picture of part of the screen: the whole primary screen, the foreground window or a
    /// dragged rectangle.
    /// </summary>
    class Capture
    {
        public Rectangle Area;

        public Capture() : this(false)
        {
        }

        public Capture(bool ActiveWindow)
        {
            Area = Screen.PrimaryScreen.Bounds;
            if (ActiveWindow)
            {
                WinApi.RECT r;
                WinApi.GetWindowRect(WinApi.GetForegroundWindow(), out r);
                Area = Rectangle.FromLTRB(r.Left, r.Top, r.Right, r.Bottom);
            }
        }

        /// <summary>
        /// The rectangle between the corners (x0, y0) and (x1, y1), dragged in any direction.
        /// </summary>
        public Capture(int x0, int x1, int y0, int y1)
        {
            Area = Rectangle.FromLTRB(Math.Min(x0, x1), Math.Min(y0, y1), Math.Max(x0, x1), Math.Max(y0, y1));
        }

        /// <summary>
        /// Takes the picture as PNG. An empty area (a click without a drag) throws here, inside the
        /// upload, which then reports it as failed.
        /// </summary>
        public byte[] GetPng()
        {
            using (Bitmap Picture = new Bitmap(Area.Width, Area.Height))
            using (Graphics G = Graphics.FromImage(Picture))
            using (MemoryStream Stream = new MemoryStream())
            {
                G.CopyFromScreen(Area.Location, Point.Empty, Area.Size);
                Picture.Save(Stream, ImageFormat.Png);
                return Stream.ToArray();
            }
        }
    }
}
