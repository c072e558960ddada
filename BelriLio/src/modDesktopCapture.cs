using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace BelriLio
{
    public static class modDesktopCapture
    {
        /// <summary>
        /// Raster operation that copies source pixels to the destination unchanged.
        /// </summary>
        const int SRCCOPY = 13369376;
        [System.Runtime.InteropServices.DllImport("user32", EntryPoint="GetDesktopWindow", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        private static extern int GetDesktopWindow();

        [System.Runtime.InteropServices.DllImport("user32", EntryPoint="GetDC", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        private static extern int GetDC(int hwnd);

        [System.Runtime.InteropServices.DllImport("user32", EntryPoint="GetDC", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        public static extern int GetDC(IntPtr hwnd);

        [System.Runtime.InteropServices.DllImport("gdi32", EntryPoint="StretchBlt", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        private static extern int StretchBlt(IntPtr hdc, int x, int y, int nWidth, int nHeight, int hSrcDC, int xSrc, int ySrc, int nSrcWidth, int nSrcHeight, int dwRop);

        [System.Runtime.InteropServices.DllImport("gdi32", EntryPoint="BitBlt", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        private static extern int BitBlt(int hDestDC, int x, int y, int nWidth, int nHeight, int hSrcDC, int xSrc, int ySrc, int dwRop);

        [System.Runtime.InteropServices.DllImport("user32", EntryPoint="ReleaseDC", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
        public static extern int ReleaseDC(int hwnd, int hdc);

        public static Bitmap GetDesktopPicture(Rectangle rc)
        {
            int nWidth = rc.Width;
            int nHeight = rc.Height;
            int xSrc = rc.Left;
            int ySrc = rc.Top;
            // Width and height must be positive, or the Bitmap constructor throws.
            Bitmap bmp = new Bitmap(nWidth, nHeight);
            Graphics gfxRef = Graphics.FromImage(bmp);
            // A null window handle gives a device context for the whole screen, so rc is read in
            // screen coordinates.
            int desktopDc = GetDC(IntPtr.Zero);

            IntPtr gdc = gfxRef.GetHdc();
            BitBlt(gdc.ToInt32(), 0, 0, nWidth, nHeight, desktopDc, xSrc, ySrc, SRCCOPY);
            // The HDC must be released before the bitmap is used through GDI+ again.
            gfxRef.ReleaseHdc(gdc);
            gfxRef.Dispose();
            ReleaseDC(0, desktopDc);

            return bmp;
        }

        public static Bitmap CopyDesktopImage()
        {
            int hwnd = GetDesktopWindow();
            int hsrcDC = GetDC(hwnd);
            // Only the screen holding point (1,1) is copied, starting at its origin.
            Rectangle bnds = Screen.GetBounds(new Point(1, 1));
            int nWidth = bnds.Width;
            int nHeight = bnds.Height;
            Bitmap bmp = new Bitmap(nWidth, nHeight);
            Graphics gfxRef = Graphics.FromImage(bmp);
            IntPtr hdestDC = gfxRef.GetHdc();
            // Source and destination sizes are equal, so this copies 1:1 without scaling.
            StretchBlt(hdestDC, 0, 0, nWidth, nHeight, hsrcDC, 0, 0, nWidth, nHeight, SRCCOPY);
            gfxRef.ReleaseHdc(hdestDC);
            gfxRef.Dispose();
            ReleaseDC(hwnd, hsrcDC);
            return bmp;
        }

        public static Bitmap CopyDesktopImage(ref Form frm)
        {
            int hwnd = GetDesktopWindow();
            int hsrcDC = GetDC(hwnd);
            // Left and Top are screen coordinates for a top-level form. Anything drawn over the
            // form on screen is captured too.
            int xSrc = frm.Left;
            int ySrc = frm.Top;
            int nWidth = frm.Width;
            int nHeight = frm.Height;
            Bitmap bmp = new Bitmap(nWidth, nHeight);
            Graphics gfxRef = Graphics.FromImage(bmp);
            IntPtr hdestDC = gfxRef.GetHdc();
            StretchBlt(hdestDC, 0, 0, nWidth, nHeight, hsrcDC, xSrc, ySrc, nWidth, nHeight, SRCCOPY);
            gfxRef.ReleaseHdc(hdestDC);
            gfxRef.Dispose();
            ReleaseDC(hwnd, hsrcDC);
            return bmp;
        }

        public static Bitmap CopyDesktopImage(ref Rectangle rc)
        {
            int hwnd = GetDesktopWindow();
            int hsrcDC = GetDC(hwnd);
            int xSrc = rc.Left;
            int ySrc = rc.Top;
            int nWidth = rc.Width;
            int nHeight = rc.Height;
            Bitmap bmp = new Bitmap(nWidth, nHeight);
            Graphics gfxRef = Graphics.FromImage(bmp);
            IntPtr hdestDC = gfxRef.GetHdc();
            StretchBlt(hdestDC, 0, 0, nWidth, nHeight, hsrcDC, xSrc, ySrc, nWidth, nHeight, SRCCOPY);
            gfxRef.ReleaseHdc(hdestDC);
            gfxRef.Dispose();
            ReleaseDC(hwnd, hsrcDC);
            return bmp;
        }

        public static void ConvertGrayscale(ref Bitmap bmpSource)
        {
            // Each output channel gets 0.299R + 0.587G + 0.114B. The weights sum to 1, so white
            // stays white; pure red (255,0,0) becomes about 76 in every channel. Alpha passes
            // through.
            ColorMatrix ncm = new ColorMatrix(new float[][] {
                new float[]{0.299f, 0.299f, 0.299f, 0, 0},
                new float[]{0.587f, 0.587f, 0.587f, 0, 0},
                new float[]{0.114f, 0.114f, 0.114f, 0, 0},
                new float[]{0, 0, 0, 1, 0},
                new float[]{0, 0, 0, 0, 1}
            });

            try
            {
                Rectangle rc = new Rectangle(0, 0, bmpSource.Width, bmpSource.Height);
                using (ImageAttributes imgAttr = new ImageAttributes())
                using (Graphics grp = Graphics.FromImage(bmpSource))
                {
                    imgAttr.SetColorMatrix(ncm);
                    // The bitmap is drawn onto itself through the matrix, so it is changed in place.
                    grp.DrawImage(bmpSource, rc, 0, 0, bmpSource.Width, bmpSource.Height, GraphicsUnit.Pixel, imgAttr);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // On any error the caller's variable becomes null through the ref parameter, so
                // callers must check for null afterwards.
                if (bmpSource != null)
                    bmpSource = null;
                ProjectData.ClearProjectError();
            }
        }
    }
}
