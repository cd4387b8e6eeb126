using System;
using System.Linq;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Quasavel.Garsavo.VectorCustomDialogs.Converter
{
    /// <summary>
    /// The value converter class which converts value from xaml xml file to value which an image control understands
    /// </summary>
    [ValueConversion(typeof(String), typeof(BitmapImage))]
    public class ImageConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts value of the binding to the target type of the image control
        /// </summary>
        /// <param name="value">value to convert</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>transform value to image type</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A non-string value gives UnsetValue, so the binding uses its fallback or default
            // value instead.
            string s = value as string;
            if (s == null)
                return DependencyProperty.UnsetValue;
            BitmapImage bm;
            try
            {
                // This first load only reads the pixel size. The image is then loaded again from
                // the same string with that size as its decode size. The string must be an
                // absolute URI, otherwise new Uri throws and the catch below handles it.
                bm = new BitmapImage(new Uri(s));
                int iWidth = bm.PixelWidth;
                int iHeight = bm.PixelHeight;
                double fDpiX = bm.DpiX;
                double fDpiY = bm.DpiY;

                BitmapImage bimg = new BitmapImage();
                bimg.BeginInit();
                bimg.DecodePixelWidth = iWidth;
                bimg.DecodePixelHeight = iHeight;
                bimg.UriSource = new Uri(s);
                bimg.EndInit();
                // Freezing makes the image read-only and usable from other threads than the one
                // that created it.
                bimg.Freeze();

                return bimg;
            }
            catch (Exception)
            {
            }

            // Any failure while loading, such as a bad URI or unreadable file, gives an empty
            // BitmapImage rather than an exception.
            return new BitmapImage();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
