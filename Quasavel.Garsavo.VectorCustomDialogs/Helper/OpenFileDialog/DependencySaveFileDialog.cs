namespace Quasavel.Garsavo.VectorCustomDialogs.Helper.OpenFileDialog
{
    /// <summary>
    /// Browse button for a file to save; an existing file is only overwritten after asking.
    /// </summary>
    public class DependencySaveFileDialog : DependencyFileDialog
    {
        protected override Microsoft.Win32.FileDialog CreateFileDialog()
        {
            return new Microsoft.Win32.SaveFileDialog { OverwritePrompt = true };
        }
    }
}
