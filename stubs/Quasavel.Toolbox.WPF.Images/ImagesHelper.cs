// Stand-in for Quasavel.Toolbox.WPF.Images, which no registry serves: loads an icon of the icon
// set from <icon directory>\<size>\<Group>\<Icon>.png (see IconType), frozen.
using System.IO;
using System.Windows.Media;

namespace Quasavel.Toolbox.WPF.Images
{
    public static class ImagesHelper
    {
        /// <summary>
        /// Throws FileNotFoundException where the icon cannot be loaded.
        /// </summary>
        public static ImageSource GetStandardIcon(string iconDirectory, IconResolution iconResolution, IconType iconType)
        {
            var imageSource = TryGetStandardIcon(iconDirectory, iconResolution, iconType, out var errorMessage);
            if (imageSource == null)
            {
                throw new FileNotFoundException(errorMessage, GetIconFileName(iconDirectory, iconResolution, iconType));
            }

            return imageSource;
        }

        /// <summary>
        /// Returns the icon, or null with the reason in errorMessage.
        /// </summary>
        public static ImageSource TryGetStandardIcon(string iconDirectory, IconResolution iconResolution, IconType iconType, out string errorMessage)
        {
            return OS.Toolbox.WPF.Images.ImagesHelper.TryGetImageSource(
                GetIconFileName(iconDirectory, iconResolution, iconType), out errorMessage);
        }

        private static string GetIconFileName(string iconDirectory, IconResolution iconResolution, IconType iconType)
        {
            var sizeFolder = iconResolution == IconResolution.Small
                ? "16x16"
                : iconResolution.ToString().Replace("Resolution", string.Empty);

            return Path.Combine(iconDirectory, sizeFolder, iconType.ToString().Replace('_', Path.DirectorySeparatorChar) + ".png");
        }
    }
}
