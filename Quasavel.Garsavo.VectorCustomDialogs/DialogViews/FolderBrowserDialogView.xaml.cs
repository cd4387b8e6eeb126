namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViews
{
    /// <summary>
    /// Interaction logic for FolderBrowserDialogView.xaml
    /// </summary>
    public partial class FolderBrowserDialogView
    {
        public FolderBrowserDialogView()
        {
            InitializeComponent();
        }
    }
}
