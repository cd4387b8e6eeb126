/*
 * Caches icon images in one process-wide dictionary so that ImagesHelper loads each resolution and
 * icon-type pair only once, and later requests come from memory.
 */
using System.Collections.Generic;
using System.Windows.Media;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.ImageHelper;

namespace Quasavel.Garsavo.VectorCustomDialogs.Application
{
    internal sealed class ImageManager
    {
        private ImageManager()
        {
            _images = new Dictionary<string, ImageSource>();
        }

        /// <summary>
        /// Building the instance runs the constructor that creates _images. Static initializers run
        /// in textual order, so giving _images an initializer of its own would replace that
        /// dictionary afterwards.
        /// </summary>
        private static ImageManager _instance = new ImageManager();

        public static ImageManager Instance
        {
            get
            {
                return _instance;
            }
        }

        private static Dictionary<string, ImageSource> _images;

        /// <summary>
        /// Joins the two enum member names, so members A and B give A_B. The icon directory is not
        /// part of the key, so the first directory used for a pair fixes its cached image.
        /// </summary>
        private static string CalculateKey(ImagesHelper.IconResolution iconResolution, ImagesHelper.IconType iconType)
        {
            return iconResolution.ToString() + "_" + iconType.ToString();
        }

        public static ImageSource GetStandardIcon(string iconDirectory, ImagesHelper.IconResolution iconResolution, ImagesHelper.IconType iconType)
        {
            string key = CalculateKey(iconResolution, iconType);
            if (_images.ContainsKey(key))
                return _images[key];
            ImageSource images = ImagesHelper.GetStandardIcon(iconDirectory, iconResolution, iconType);
            _images.Add(key, images);
            return images;
        }

        public static ImageSource TryGetStandardIcon(string iconDirectory, ImagesHelper.IconResolution iconResolution, ImagesHelper.IconType iconType, out string errorMessage)
        {
            // Set first because a cache hit returns before the helper runs, and the out parameter
            // must be assigned on every path.
            errorMessage = null;
            string key = CalculateKey(iconResolution, iconType);
            if (_images.ContainsKey(key))
                return _images[key];
            ImageSource images = ImagesHelper.TryGetStandardIcon(iconDirectory, iconResolution, iconType, out errorMessage);
            // Whatever the helper returns is cached, so later calls for the same pair get it back
            // with errorMessage null.
            _images.Add(key, images);
            return images;
        }
    }
}
