namespace Quasavel.Garsavo.VectorCustomDialogs.Helper.OpenFileDialog
{
    /// <summary>
    /// Browse button for a file to open; the file must exist.
    /// </summary>
    public class DependencyOpenFileDialog : DependencyFileDialog
    {
        protected override Microsoft.Win32.FileDialog CreateFileDialog()
        {
            return new Microsoft.Win32.OpenFileDialog { CheckFileExists = true };
        }
    }
}
