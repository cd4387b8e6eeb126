/*
 * Code-behind for the check-box dialog view; its constructor only loads the view's XAML markup.
 */
using Quasavel.Garsavo.VectorCustomDialogs.DialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViews
{
    public partial class CheckBoxDialogView
    {
        public CheckBoxDialogView()
        {
            InitializeComponent();
        }
    }
}
