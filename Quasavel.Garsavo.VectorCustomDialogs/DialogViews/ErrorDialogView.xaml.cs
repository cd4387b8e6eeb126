namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViews
{
    /// <summary>
    /// Interaction logic for ErrorDialogView.xaml
    /// </summary>
    public partial class ErrorDialogView
    {
        public ErrorDialogView()
        {
            InitializeComponent();
        }
    }
}
