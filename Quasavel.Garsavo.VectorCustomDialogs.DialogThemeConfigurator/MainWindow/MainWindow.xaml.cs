using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using Quasavel.Garsavo.StandardGuiResources.Controls;
using Quasavel.Garsavo.VectorCustomDialogs.ButtonControl;
using Quasavel.Garsavo.VectorCustomDialogs.CustomTheming;
using Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator.DataModel;
using Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator.Helper;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator.MainWindow
{
    /// <summary>
    /// Edits the theme of ThemeManager's settings: its colours, font families and font sizes.
    /// Opening a theme file restarts the program with it; saving writes the theme to a file;
    /// the preview shows a dialog in the edited theme. While a value is invalid none of these
    /// run.
    /// </summary>
    public partial class MainWindow : QuasavelMainWindow
    {
        public static readonly RoutedUICommand PreviewCommand =
            new RoutedUICommand("Preview", nameof(PreviewCommand), typeof(MainWindow));

        private const string ThemeFileFilter = "Theme files (*.xml)|*.xml|All files (*.*)|*.*";

        public MainWindow()
        {
            InitializeComponent();

            DataContext = CustomTheme;
            foreach (var entry in AllEntries)
            {
                entry.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == nameof(Entry.Value))
                    {
                        CustomThemeValidator.Validate(CustomTheme);
                    }
                };
            }
        }

        private static CustomThemeViewItem CustomTheme => (CustomThemeViewItem)ThemeManager.Instance.Settings.CustomTheme;

        private static Entry[] AllEntries => CustomTheme.Colors.Concat(CustomTheme.FontFamily).Concat(CustomTheme.FontSize).ToArray();

        private void ThemeIsValid(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = AllEntries.OfType<IHasError>().All(entry => !entry.HasError);
        }

        /// <summary>
        /// Stores the chosen file as the theme to open and starts the program again with it, as
        /// ThemeManager does after a failed start; exit code 1 keeps the stored path.
        /// </summary>
        private void OpenExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var openFileDialog = new OpenFileDialog { Filter = ThemeFileFilter, CheckFileExists = true };
            if (openFileDialog.ShowDialog(this) != true)
            {
                return;
            }

            ThemeManager.Instance.Settings.CustomThemeFullFileName = openFileDialog.FileName;
            ThemeManager.Instance.SaveThemeSettings();
            Process.Start(System.Windows.Application.ResourceAssembly.Location);
            System.Windows.Application.Current.Shutdown(1);
        }

        private void SaveExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var saveFileDialog = new SaveFileDialog { Filter = ThemeFileFilter, FileName = Constants.ModuleConstants.CustomThemeFileName };
            if (saveFileDialog.ShowDialog(this) == true)
            {
                ThemeManager.Instance.SaveCustomTheme(saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Applies the edited theme to the dialogs and shows one of them in it.
        /// </summary>
        private void PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var dialogProvider = ThemeManager.Instance.DialogProvider;
            dialogProvider.UpdateCustomThemeFromDefaultLocation();
            // Information icon (1).
            dialogProvider.MessageDialog("Preview", 1, (int)ButtonFactory.DialogButtons.OkCancel, null, 0, 400, 0, 0,
                "This is how the dialogs look in the edited theme.", 0);
        }

        private void CloseExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Close();
        }

        private void ColorGuideClick(object sender, RoutedEventArgs e)
        {
            var entry = (EntryViewItem)((FrameworkElement)sender).DataContext;
            ColorGuideWindow.ColorGuideWindow.ShowColorGuideWindow(entry.ColorGuideFullFilePath);
        }
    }
}
