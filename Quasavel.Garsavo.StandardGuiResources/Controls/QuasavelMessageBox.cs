/*
 * Builds a WPF message box entirely in code. The private constructor lays out the icon, the text
 * and the buttons, and wires each button to store its result and close the window. Show creates
 * one, blocks in ShowDialog, then reads the stored result. GetButtonResults picks which results
 * become buttons, and GetIconSource turns the chosen system icon into a WPF image through
 * ToImageSource. The _result field is the only shared state: the constructor and button clicks
 * write it, and Show reads it once after the window closes.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using Quasavel.Garsavo.StandardGuiResources.Base;
using Quasavel.Garsavo.StandardGuiResources.Utils;

namespace Quasavel.Garsavo.StandardGuiResources.Controls
{
    /// <summary>
    /// Message box in the Quasavel chrome: the text, the system icon of the image and one button
    /// per result of the button set. Closing it without a button gives Cancel where the set has
    /// one, OK for the OK set and None for YesNo.
    /// </summary>
    public class QuasavelMessageBox : MessageBoxBase
    {
        /// <summary>
        /// Holds the answer Show hands back. It starts at the close-without-button value, and a
        /// button click replaces it.
        /// </summary>
        private MessageBoxResult _result;

        private QuasavelMessageBox(string text, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            // A resource reference looks the style up by key at run time, so the window takes
            // whatever QuasavelDialogWindowStyle the application resources supply.
            this.SetResourceReference(StyleProperty, "QuasavelDialogWindowStyle");
            Title = caption;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;

            // In this nested conditional, OK gives OK and YesNo gives None, while OKCancel,
            // YesNoCancel and any other set fall through to Cancel.
            _result = button == MessageBoxButton.OK ? MessageBoxResult.OK
                : button == MessageBoxButton.YesNo ? MessageBoxResult.None : MessageBoxResult.Cancel;

            var messagePanel = new DockPanel { Margin = new Thickness(15) };
            var iconSource = GetIconSource(image);
            if (iconSource != null)
            {
                var icon = new System.Windows.Controls.Image
                {
                    Source = iconSource,
                    Width = 32,
                    Height = 32,
                    Margin = new Thickness(0, 0, 15, 0),
                    VerticalAlignment = VerticalAlignment.Top
                };
                // The icon docks left, and the text block added next fills the space to its right,
                // wrapping at a width of 420.
                DockPanel.SetDock(icon, Dock.Left);
                messagePanel.Children.Add(icon);
            }

            messagePanel.Children.Add(new TextBlock { Text = text, TextWrapping = TextWrapping.Wrap, MaxWidth = 420 });

            var buttonPanel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = HorizontalAlignment.Right,
                Margin = new Thickness(10, 0, 10, 10)
            };

            // Each handler captures its own iteration's result, so with YesNoCancel the three
            // buttons store Yes, No and Cancel; each caption is the enum name.
            foreach (var result in GetButtonResults(button))
            {
                var resultButton = new Button { Content = result.ToString(), MinWidth = 75, Margin = new Thickness(5, 0, 5, 0) };
                resultButton.Click += (sender, e) =>
                {
                    // The result is stored before Close, so the value is already in place when
                    // ShowDialog returns in Show.
                    _result = result;
                    Close();
                };
                buttonPanel.Children.Add(resultButton);
            }

            var content = new DockPanel();
            // The button row is added first and docked to the bottom, so the message panel, added
            // last, fills the space left above it.
            DockPanel.SetDock(buttonPanel, Dock.Bottom);
            content.Children.Add(buttonPanel);
            content.Children.Add(messagePanel);
            Content = content;
        }

        /// <summary>
        /// Shows the message box modally and returns the result of the clicked button.
        /// </summary>
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            var messageBox = new QuasavelMessageBox(text, caption, button, image);
            messageBox.ShowDialog();
            return messageBox._result;
        }

        private static MessageBoxResult[] GetButtonResults(MessageBoxButton button)
        {
            switch (button)
            {
                case MessageBoxButton.OKCancel:
                    return new[] { MessageBoxResult.OK, MessageBoxResult.Cancel };
                case MessageBoxButton.YesNo:
                    return new[] { MessageBoxResult.Yes, MessageBoxResult.No };
                case MessageBoxButton.YesNoCancel:
                    return new[] { MessageBoxResult.Yes, MessageBoxResult.No, MessageBoxResult.Cancel };
                // OK and any unlisted value get a single OK button.
                default:
                    return new[] { MessageBoxResult.OK };
            }
        }

        private static System.Windows.Media.ImageSource GetIconSource(MessageBoxImage image)
        {
            // Error, Hand and Stop share one value, as do Warning and Exclamation, and Information
            // and Asterisk.
            switch (image)
            {
                case MessageBoxImage.Error:
                    return SystemIcons.Error.ToImageSource();
                case MessageBoxImage.Question:
                    return SystemIcons.Question.ToImageSource();
                case MessageBoxImage.Warning:
                    return SystemIcons.Warning.ToImageSource();
                case MessageBoxImage.Information:
                    return SystemIcons.Information.ToImageSource();
                default:
                    // None and any other value give no image, and the constructor then leaves the
                    // icon out.
                    return null;
            }
        }
    }
}
