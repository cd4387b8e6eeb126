namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViews
{
    /// <summary>
    /// Interaction logic for DirectoryBrowserDialogView.xaml
    /// </summary>
    public partial class DirectoryBrowserDialogView
    {
        public DirectoryBrowserDialogView()
        {
            InitializeComponent();
        }
    }
}
