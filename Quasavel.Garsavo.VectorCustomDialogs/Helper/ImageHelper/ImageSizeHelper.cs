using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;

namespace Quasavel.Garsavo.VectorCustomDialogs.Helper.ImageHelper
{
	/// <summary>
	/// Helper to get the max image size and take care of valid pictures
	/// </summary>
	internal class ImageSizeHelper
	{
		/// <summary>
		/// If the picture has a higher ratio the image should be loaded
		/// </summary>
		protected const double GoodImageRatio = 0.25;

		/// <summary>
		/// Lower limit to show pictures max height/width
		/// </summary>
		protected const double LowerLimitOfMaxImageHeight = 100.0;

		/// <summary>
		/// Screen to image ratio
		/// </summary>
		protected const double GoodScreenToImageRatio = 0.5;

		/// <summary>
		/// Max image with ratio validation
		/// </summary>
		protected const bool RatioValidation = false;

		/// <summary>
		/// Constructor for the imageSizeHelper with an Image already loaded and the maximum width
		/// </summary>
		public ImageSizeHelper(ImageSource imageSource = null, int maxImageWidth = 0, string uri = "")
		{
			// Stored first so the requested width is kept on every early return below.
			MaxImageWidth = maxImageWidth;

			// check if there is no picture specified and show an empty widget
			if (string.IsNullOrWhiteSpace(uri) && imageSource == null)
			{
				// With neither a path nor a source the widget is collapsed rather than showing the
				// placeholder.
				SetImageEmpty();
				return;
			}

			// test for valid Path; an image already loaded by the caller needs none
			if (imageSource == null && !File.Exists(uri))
			{
				// A missing file shows the placeholder image, visible, with IsImageValid false.
				SetImageInvalid();
				return;
			}

			// test for supported Pictures
			if (imageSource == null && ValidImageType.IndexOf(uri.ToLower().Substring(uri.Length - 4)) < 0)
			{
				// Only the last four characters are compared, lower-cased, so ".JPG" passes but
				// ".jpeg" or ".tiff" end here.
				SetImageInvalid();
				return;
			}

			// Load image, unless the caller gave one
			ImageSource = imageSource ?? ImagesHelper.GetImageFromPath(uri);

			// Freezing makes the loaded source read-only so it can be shared across threads.
			if (ImageSource.CanFreeze)
				ImageSource.Freeze();

			// Test image width and height
			if (ImageSource.Width < LowerLimitOfMaxImageHeight || ImageSource.Height < LowerLimitOfMaxImageHeight)
			{
				SetImageInvalid();
				return;
			}

			// Test image ratio
			double expectedImageSizeRatio = (ImageSource.Height > ImageSource.Width) ? (ImageSource.Width / ImageSource.Height) : (ImageSource.Height / ImageSource.Width);

			// calculate max usable image size
			if (MaxImageWidth == 0 || MaxImageWidth < LowerLimitOfMaxImageHeight)
			{
				// Without a usable width (0 or under 100), a landscape image is limited to half
				// the screen width, and a portrait or square one to half the screen height.
				if (ImageSource.Width > ImageSource.Height)
				{
					if (ImageSource.Width > SystemParameters.PrimaryScreenWidth * GoodScreenToImageRatio)
					{
						// Example: a 2000x1000 image on a 1920 px wide screen gets width 960 and
						// height 960 * 0.5 = 480.
						ImageWidth = SystemParameters.PrimaryScreenWidth * GoodScreenToImageRatio;
						ImageHeight = ImageWidth * expectedImageSizeRatio;
					}
					else
					{
						ImageWidth = ImageSource.Width;
						ImageHeight = ImageSource.Height;
					}
				}
				else
				{
					if (ImageSource.Height > SystemParameters.PrimaryScreenHeight * GoodScreenToImageRatio)
					{
						// Example: a 1000x2000 image on a 1080 px high screen gets height 540 and
						// width 540 * 0.5 = 270.
						ImageHeight = SystemParameters.PrimaryScreenHeight * GoodScreenToImageRatio;
						ImageWidth = ImageHeight * expectedImageSizeRatio;
					}
					else
					{
						ImageWidth = ImageSource.Width;
						ImageHeight = ImageSource.Height;
					}
				}
				SetImageValid();
			}
			else
			{
				// A width of 100 or more replaces the screen limit, e.g. 300 on a 400x200 image
				// gives height 150.
				ImageWidth = MaxImageWidth;
				ImageHeight = ImageWidth * ImageSource.Height / ImageSource.Width;
				SetImageValid();
			}
		}

		/// <summary>
		/// The placeholder stays visible and takes its own size.
		/// </summary>
		private void SetImageInvalid()
		{
			ImageVisibility = Visibility.Visible;
			IsImageValid = false;
			ImageSource = ImagesHelper.MissingImage();
			ImageSource.Freeze();
			ImageWidth = ImageSource.Width;
			ImageHeight = ImageSource.Height;
		}

		/// <summary>
		/// The sizes keep their default of zero.
		/// </summary>
		private void SetImageEmpty()
		{
			ImageVisibility = Visibility.Collapsed;
			IsImageValid = false;
			ImageSource = null;
		}

		private void SetImageValid()
		{
			ImageVisibility = Visibility.Visible;
			IsImageValid = true;
		}

		/// <summary>
		/// Gets the calculated and checked Image resource
		/// </summary>
		public ImageSource ImageSource { get; set; }

		/// <summary>
		/// Resource gets filled or taled from ImageSource, can be assigned with an empty image
		/// </summary>
		public ImageSource FailImage { get; set; }

		/// <summary>
		/// Maximum width requested for the image
		/// </summary>
		private double MaxImageWidth { get; set; }

		/// <summary>
		/// Gets length of the image (picker height shows this length)
		/// </summary>
		public double ImageHeight { get; private set; }

		/// <summary>
		/// Gets length of the image (width of the picture width show this length)
		/// </summary>
		public double ImageWidth { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [image valid].
		/// </summary>
		/// <value><c>true</c> if [image valid]; otherwise, <c>false</c>.</value>
		public bool IsImageValid { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [image not valid status].
		/// </summary>
		/// <value><c>true</c> if [image invalid]; otherwise, <c>false</c>.</value>
		public Visibility ImageVisibility { get; set; }

		/// <summary>
		/// Gets all valid return types for this control
		/// </summary>
		public IList<string> ValidImageType
		{
			// A new list on each call, so callers cannot change the accepted extensions.
			get { return new List<string> { ".jpg", ".png", ".gif" }; }
		}
	}
}
