/*
 * Converts a GDI+ Icon into a WPF ImageSource through a GDI bitmap handle, deleting that handle
 * with gdi32 DeleteObject once the BitmapSource is built.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Quasavel.Garsavo.StandardGuiResources.Utils
{
    public static class Utilities
    {
        [DllImport("gdi32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DeleteObject(IntPtr hObject);

        public static ImageSource ToImageSource(this System.Drawing.Icon icon)
        {
            IntPtr hBitmap;
            using (var bitmap = icon.ToBitmap())
            {
                hBitmap = bitmap.GetHbitmap();
            }

            ImageSource imageSource = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

            // Disposing the Bitmap does not free the handle from GetHbitmap, so it is deleted
            // here. A failed delete throws Win32Exception with the last error, and no image is
            // returned.
            if (!DeleteObject(hBitmap))
            {
                throw new Win32Exception();
            }
            return imageSource;
        }
    }
}
