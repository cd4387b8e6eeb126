namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViews
{
    /// <summary>
    /// Interaction logic for MessageDialogWithImageView.xaml
    /// </summary>
    public partial class MessageDialogWithImageView
    {
        public MessageDialogWithImageView()
        {
            InitializeComponent();
        }
    }
}
