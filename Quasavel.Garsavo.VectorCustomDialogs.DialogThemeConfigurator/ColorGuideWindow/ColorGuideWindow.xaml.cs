using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using Quasavel.Garsavo.StandardGuiResources.Controls;
using Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator.Annotations;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator.ColorGuideWindow
{
    public partial class ColorGuideWindow : QuasavelDialogWindow, INotifyPropertyChanged
    {
        public ColorGuideWindow()
        {
            InitializeComponent();
        }

        /// <summary> Method to invoke <see cref="ColorGuideWindow"/> </summary>
        /// <param name="colorGuidePath"> A Color Guide's image path. </param>
        public static void ShowColorGuideWindow(string colorGuidePath)
        {
            // Create a new window
            var colorGuideWindow = new ColorGuideWindow { Owner = System.Windows.Application.Current.MainWindow };

            // Only invoke this method when a Color Guide image address is inputted
            if (colorGuidePath != null)
            {
                // Set this window title to the name of the Color Guide image
                colorGuideWindow.Title = $"Color Guide - {Path.GetFileNameWithoutExtension(colorGuidePath)}";
                // Try to set this window image source
                try
                {
                    // The path is passed to the Uri constructor as it stands, so it must be an
                    // absolute path or URI.
                    colorGuideWindow.ColorGuideImage.Source = new BitmapImage(new Uri(colorGuidePath));
                }
                catch (Exception exception)
                {
                    // Handle the file exceptions
                    if (!(exception is IOException || exception is UnauthorizedAccessException ||
                          exception is NotSupportedException))
                    {
                        // Only the file errors listed above are swallowed; then the window still
                        // opens, titled but without an image. Any other exception propagates.
                        throw;
                    }
                }
            }

            // Show the window
            colorGuideWindow.ShowDialog();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // With no subscribers the event is null and nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
