namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViews
{
    /// <summary>
    /// Interaction logic for DoubleInputDialogView.xaml
    /// </summary>
    public partial class DoubleInputDialogView
    {
        public DoubleInputDialogView()
        {
            InitializeComponent();
        }
    }
}
