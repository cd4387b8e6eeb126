namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViews
{
    /// <summary>
    /// Interaction logic for ListDialogView.xaml
    /// </summary>
    public partial class ListDialogView
    {
        public ListDialogView()
        {
            InitializeComponent();
        }
    }
}
