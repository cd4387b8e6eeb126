using System.Windows;
using System.Windows.Controls;

namespace Quasavel.Garsavo.VectorCustomDialogs.Helper.OpenFileDialog
{
    /// <summary>
    /// A browse button that opens the system file dialog with the bound filter, filter index
    /// (0-based), initial directory, file name and title, and runs Command with the chosen path.
    /// The caption is the button's Content.
    /// </summary>
    public abstract class DependencyFileDialog : Button
    {
        public static readonly DependencyProperty FilterProperty =
            DependencyProperty.Register(nameof(Filter), typeof(string), typeof(DependencyFileDialog));

        public static readonly DependencyProperty FilterIndexProperty =
            DependencyProperty.Register(nameof(FilterIndex), typeof(int), typeof(DependencyFileDialog));

        public static readonly DependencyProperty InitialDirectoryProperty =
            DependencyProperty.Register(nameof(InitialDirectory), typeof(string), typeof(DependencyFileDialog));

        public static readonly DependencyProperty FileNameProperty =
            DependencyProperty.Register(nameof(FileName), typeof(string), typeof(DependencyFileDialog));

        public static readonly DependencyProperty DialogTitleProperty =
            DependencyProperty.Register(nameof(DialogTitle), typeof(string), typeof(DependencyFileDialog));

        public string Filter
        {
            get => (string)GetValue(FilterProperty);
            set => SetValue(FilterProperty, value);
        }

        public int FilterIndex
        {
            get => (int)GetValue(FilterIndexProperty);
            set => SetValue(FilterIndexProperty, value);
        }

        public string InitialDirectory
        {
            get => (string)GetValue(InitialDirectoryProperty);
            set => SetValue(InitialDirectoryProperty, value);
        }

        public string FileName
        {
            get => (string)GetValue(FileNameProperty);
            set => SetValue(FileNameProperty, value);
        }

        public string DialogTitle
        {
            get => (string)GetValue(DialogTitleProperty);
            set => SetValue(DialogTitleProperty, value);
        }

        protected abstract Microsoft.Win32.FileDialog CreateFileDialog();

        /// <summary>
        /// Opens the file dialog instead of running Command on the click; Command runs only with
        /// a chosen path.
        /// </summary>
        protected override void OnClick()
        {
            var fileDialog = CreateFileDialog();
            fileDialog.Filter = Filter;
            fileDialog.FilterIndex = FilterIndex + 1;
            fileDialog.InitialDirectory = InitialDirectory;
            fileDialog.FileName = FileName;
            fileDialog.Title = DialogTitle;

            if (fileDialog.ShowDialog(Window.GetWindow(this)) == true)
            {
                Command?.Execute(fileDialog.FileName);
            }
        }
    }
}
