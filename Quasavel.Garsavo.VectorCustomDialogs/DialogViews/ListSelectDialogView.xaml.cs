namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViews
{
    /// <summary>
    /// Interaction logic for ListSelectDialogView.xaml
    /// </summary>
    public partial class ListSelectDialogView
    {
        public ListSelectDialogView()
        {
            InitializeComponent();
        }
    }
}
