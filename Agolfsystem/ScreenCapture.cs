/*
 * Takes the picture of a window's client area as it stands on screen, for Magnify. It copies the
 * screen, so whatever lies over the window at that moment is in the picture too.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agolfsystem
{
    public class ScreenCapture
    {
        /// <summary>
        /// ウィンドウのクライアント領域のスクリーンショットを取得
        /// </summary>
        /// <param name="handle">取得元ウィンドウ</param>
        public static Image CaptureWindow(IntPtr handle)
        {
            Control window = Control.FromHandle(handle);
            Rectangle bounds = window.RectangleToScreen(window.ClientRectangle);

            Bitmap img = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics g = Graphics.FromImage(img))
            {
                g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
            }
            return img;
        }
    }
}
