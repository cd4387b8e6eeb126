// Stand-in for OS.Toolbox.WPF.Images, which no registry serves: loads an image file. The image is
// loaded at once and frozen, so the file is not kept open and any thread may show it.
using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace OS.Toolbox.WPF.Images
{
    public static class ImagesHelper
    {
        /// <summary>
        /// Returns the image of the file, or null with the reason in errorMessage.
        /// </summary>
        public static ImageSource TryGetImageSource(string fileName, out string errorMessage)
        {
            if (!File.Exists(fileName))
            {
                errorMessage = $"Image file not found: {fileName}";
                return null;
            }

            try
            {
                var image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = new Uri(Path.GetFullPath(fileName));
                image.EndInit();
                image.Freeze();
                errorMessage = null;
                return image;
            }
            catch (Exception exception) when (exception is IOException || exception is NotSupportedException ||
                                              exception is UnauthorizedAccessException || exception is ArgumentException)
            {
                errorMessage = exception.Message;
                return null;
            }
        }
    }
}
