/*
 * Wraps a shared toolbox image library: the local resolution and icon enums are translated name by
 * name into the library's enums before the call is forwarded. GetStandardIcon lets errors
 * propagate, while TryGetStandardIcon turns some of them into an error message. Plain files are
 * read through ImageSourceConverter, and a fallback picture is loaded from this assembly's
 * resources; ImageSizeHelper uses GetImageFromPath and MissingImage.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Quasavel.Garsavo.VectorCustomDialogs.Helper.ImageHelper
{
	/// <summary>
	/// Helps to get all available images
	/// </summary>
	public static class ImagesHelper
	{
		/// <summary>
		/// Available resolutions, corresponding to the folders names in the shared drive
		/// </summary>
		public enum IconResolution
		{
			/// <summary>
			/// Each value is matched by name to the toolbox's IconResolution in both switch
			/// statements below, so numeric values and order do not matter; a new value needs a
			/// case in both, or it ends in the default branch's NotSupportedException.
			/// </summary>
			Resolution16x16,
			Resolution22x22,
			Resolution32x32,
			Resolution64x64,
			Resolution128x128
		}

		/// <summary>
		/// As with IconResolution, every value is converted by name in both switches; the switch
		/// order differs from the declaration order, which is harmless because matching is by name.
		/// </summary>
		public enum IconType
		{
			Messageboxes_DialogError,
			Messageboxes_DialogInformation,
			Messageboxes_DialogQuestion,
			Messageboxes_DialogWarning,
			Actions_DialogCancelDiscard,
			Actions_Remove,
			Quasavel_Quasavel,
			Liquidhandling_MLStarDispense,
			StatusLED_StatusGreen,
			StatusLED_StatusYellow,
			StatusLED_StatusRed
		}

		private static string _iconDirectory;
		private static string _iconResolution;

		/// <summary>
		/// Returns null when the path does not exist or the file cannot be loaded as an image.
		/// </summary>
		public static ImageSource GetImageFromPath(string fullQualifiedPathToImage)
		{
			// An existing path still yields null from GetImageSource if loading the file fails.
			if (File.Exists(fullQualifiedPathToImage))
				return GetImageSource(fullQualifiedPathToImage);

			return null;
		}

		/// <summary>
		/// Reads the indicated image from the appropriate resolution folder.
		/// </summary>
		/// <param name="iconDirectory">the directory containing the sub directories for the given icon</param>
		/// <param name="iconResolution">the resolution of the image, used to get the corresponding resolution directory</param>
		/// <param name="iconType">the icon type,  used to get the corresponding file</param>
		/// <returns>Returns the ImageSource extracted from the indicated image</returns>
		public static ImageSource GetStandardIcon(string iconDirectory, IconResolution iconResolution, IconType iconType)
		{
			Quasavel.Toolbox.WPF.Images.IconResolution convertedIconResolution;
			// Any value outside the declared members, such as a cast integer like
			// (IconResolution)9, reaches default and throws NotSupportedException to the caller.
			switch (iconResolution)
			{
				case IconResolution.Resolution16x16:
					convertedIconResolution = Quasavel.Toolbox.WPF.Images.IconResolution.Resolution16x16;
					break;

				case IconResolution.Resolution22x22:
					convertedIconResolution = Quasavel.Toolbox.WPF.Images.IconResolution.Resolution22x22;
					break;

				case IconResolution.Resolution32x32:
					convertedIconResolution = Quasavel.Toolbox.WPF.Images.IconResolution.Resolution32x32;
					break;

				case IconResolution.Resolution64x64:
					convertedIconResolution = Quasavel.Toolbox.WPF.Images.IconResolution.Resolution64x64;
					break;

				case IconResolution.Resolution128x128:
					convertedIconResolution = Quasavel.Toolbox.WPF.Images.IconResolution.Resolution128x128;
					break;

				default:
					throw (new NotSupportedException($"IconResolution {iconResolution} not supported"));
			}

			// Resolution is converted before the icon type, so when both are unmapped the
			// exception names the resolution.
			Quasavel.Toolbox.WPF.Images.IconType convertedIconType;
			switch (iconType)
			{
				case IconType.Actions_DialogCancelDiscard:
					convertedIconType = Quasavel.Toolbox.WPF.Images.IconType.Actions_DialogCancelDiscard;
					break;

				case IconType.Actions_Remove:
					convertedIconType = Quasavel.Toolbox.WPF.Images.IconType.Actions_Remove;
					break;

				case IconType.Quasavel_Quasavel:
					convertedIconType = Quasavel.Toolbox.WPF.Images.IconType.Quasavel_Quasavel;
					break;

				case IconType.Liquidhandling_MLStarDispense:
					convertedIconType = Quasavel.Toolbox.WPF.Images.IconType.Liquidhandling_MLStarDispense;
					break;

				case IconType.Messageboxes_DialogError:
					convertedIconType = Quasavel.Toolbox.WPF.Images.IconType.Messageboxes_DialogError;
					break;

				case IconType.Messageboxes_DialogInformation:
					convertedIconType = Quasavel.Toolbox.WPF.Images.IconType.Messageboxes_DialogInformation;
					break;

				case IconType.Messageboxes_DialogQuestion:
					convertedIconType = Quasavel.Toolbox.WPF.Images.IconType.Messageboxes_DialogQuestion;
					break;

				case IconType.Messageboxes_DialogWarning:
					convertedIconType = Quasavel.Toolbox.WPF.Images.IconType.Messageboxes_DialogWarning;
					break;

				case IconType.StatusLED_StatusGreen:
					convertedIconType = Quasavel.Toolbox.WPF.Images.IconType.StatusLED_StatusGreen;
					break;

				case IconType.StatusLED_StatusRed:
					convertedIconType = Quasavel.Toolbox.WPF.Images.IconType.StatusLED_StatusRed;
					break;

				case IconType.StatusLED_StatusYellow:
					convertedIconType = Quasavel.Toolbox.WPF.Images.IconType.StatusLED_StatusYellow;
					break;

				default:
					throw (new NotSupportedException($"IconType {iconType} not supported"));
			}

			// The lookup of the file in the resolution folder is done by the toolbox, and any
			// exception it raises is not caught here.
			return Quasavel.Toolbox.WPF.Images.ImagesHelper.GetStandardIcon(iconDirectory, convertedIconResolution, convertedIconType);
		}

		/// <summary>
		/// Reads the indicated image from the appropriate resolution folder.
		/// </summary>
		/// <param name="iconDirectory">the directory containing the sub directories for the given icon</param>
		/// <param name="iconResolution">the resolution of the image, used to get the corresponding resolution directory</param>
		/// <param name="iconType">the icon type,  used to get the corresponding file</param>
		/// <param name="errorMessage">Fails Return Error message</param>
		/// <returns>Returns the ImageSource extracted from the indicated image</returns>
		public static ImageSource TryGetStandardIcon(string iconDirectory, IconResolution iconResolution, IconType iconType, out string errorMessage)
		{
			// Holds whichever of the three handled exceptions was thrown, so the error message is
			// built in one place after the try block.
			Exception caughtException = null;

			ImageSource imageSource = null;
			// An out parameter must be assigned on every path; it stays null unless the toolbox
			// sets it or one of the handled exceptions occurs.
			errorMessage = null;

			try
			{
				Quasavel.Toolbox.WPF.Images.IconResolution convertedIconResolution;
				switch (iconResolution)
				{
					case IconResolution.Resolution16x16:
						convertedIconResolution = Quasavel.Toolbox.WPF.Images.IconResolution.Resolution16x16;
						break;

					case IconResolution.Resolution22x22:
						convertedIconResolution = Quasavel.Toolbox.WPF.Images.IconResolution.Resolution22x22;
						break;

					case IconResolution.Resolution32x32:
						convertedIconResolution = Quasavel.Toolbox.WPF.Images.IconResolution.Resolution32x32;
						break;

					case IconResolution.Resolution64x64:
					   convertedIconResolution = Quasavel.Toolbox.WPF.Images.IconResolution.Resolution64x64;
						break;

					case IconResolution.Resolution128x128:
						convertedIconResolution = Quasavel.Toolbox.WPF.Images.IconResolution.Resolution128x128;
						break;

					default:
						// Thrown inside the try, so unlike in GetStandardIcon it is caught below
						// and returned as an error message.
						throw (new NotSupportedException($"IconResolution {iconResolution} not supported"));
				}

				Quasavel.Toolbox.WPF.Images.IconType convertedIconType;
				switch (iconType)
				{
					case IconType.Actions_DialogCancelDiscard:
						convertedIconType = Quasavel.Toolbox.WPF.Images.IconType.Actions_DialogCancelDiscard;
						break;

					case IconType.Actions_Remove:
						convertedIconType = Quasavel.Toolbox.WPF.Images.IconType.Actions_Remove;
						break;

					case IconType.Quasavel_Quasavel:
						convertedIconType = Quasavel.Toolbox.WPF.Images.IconType.Quasavel_Quasavel;
						break;

					case IconType.Liquidhandling_MLStarDispense:
						convertedIconType = Quasavel.Toolbox.WPF.Images.IconType.Liquidhandling_MLStarDispense;
						break;

					case IconType.Messageboxes_DialogError:
						convertedIconType = Quasavel.Toolbox.WPF.Images.IconType.Messageboxes_DialogError;
						break;

					case IconType.Messageboxes_DialogInformation:
						convertedIconType = Quasavel.Toolbox.WPF.Images.IconType.Messageboxes_DialogInformation;
						break;

					case IconType.Messageboxes_DialogQuestion:
						convertedIconType = Quasavel.Toolbox.WPF.Images.IconType.Messageboxes_DialogQuestion;
						break;

					case IconType.Messageboxes_DialogWarning:
						convertedIconType = Quasavel.Toolbox.WPF.Images.IconType.Messageboxes_DialogWarning;
						break;

					case IconType.StatusLED_StatusGreen:
						convertedIconType = Quasavel.Toolbox.WPF.Images.IconType.StatusLED_StatusGreen;
						break;

					case IconType.StatusLED_StatusRed:
						convertedIconType = Quasavel.Toolbox.WPF.Images.IconType.StatusLED_StatusRed;
						break;

					case IconType.StatusLED_StatusYellow:
						convertedIconType = Quasavel.Toolbox.WPF.Images.IconType.StatusLED_StatusYellow;
						break;

					default:
						throw (new NotSupportedException($"IconType {iconType} not supported"));
				}

				// When the toolbox does not throw, its result and message are passed through as
				// they are.
				imageSource = Quasavel.Toolbox.WPF.Images.ImagesHelper.TryGetStandardIcon(iconDirectory, convertedIconResolution, convertedIconType, out errorMessage);
			}
			catch (NotSupportedException exception)
			{
				// Only NotSupportedException, FileNotFoundException and DirectoryNotFoundException
				// are handled; any other exception propagates to the caller.
				caughtException = exception;
			}
			catch (FileNotFoundException exception)
			{
				caughtException = exception;
			}
			catch (DirectoryNotFoundException exception)
			{
				caughtException = exception;
			}		

			if (caughtException != null)
			{
				imageSource = null;
				// Replaces any message from the toolbox with the exception's full type name and
				// text, e.g. an unmapped IconType 42 gives "System.NotSupportedException: IconType
				// 42 not supported".
				errorMessage = caughtException.GetType() + ": " + caughtException.Message;
			}

			// Null whenever an exception was handled; otherwise whatever the toolbox returned.
			return imageSource;
		}

		/// <summary>
		/// Gets a suitable image source
		/// </summary>
		/// <param name="fullQualifiedFileName">Filename</param>
		/// <returns><see cref="ImageSource"/> to bind to a control</returns>
		private static ImageSource GetImageSource(string fullQualifiedFileName)
		{
			ImageSourceConverter converter = new ImageSourceConverter();

			if (!File.Exists(fullQualifiedFileName))
				return null;

			// ImageSourceConverter treats the string as a URI, so a full file path is loaded as a
			// file; any exception while loading is turned into null.
			try
			{
				return (ImageSource)converter.ConvertFromString(fullQualifiedFileName);
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Missing Image
		/// </summary>
		/// <returns>if the image was not found</returns>
		public static ImageSource MissingImage()
		{
			// Each call builds a new BitmapImage from a pack URI that points to a resource
			// compiled into this assembly.
			BitmapImage bi3 = new BitmapImage(new Uri("pack://application:,,,/Quasavel.Garsavo.VectorCustomDialogs;component/Images/nullimage.png")) { CacheOption = BitmapCacheOption.Default };
			// Frozen so the image is read-only and can be used from threads other than the one
			// that made it.
			bi3.Freeze();
			return bi3;
		}
	}
}
