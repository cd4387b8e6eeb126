/*
 * Code-behind for the input dialog view; the constructor only loads its XAML markup.
 */
using Quasavel.Garsavo.VectorCustomDialogs.DialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViews
{
    public partial class InputDialogView
    {
        public InputDialogView()
        {
            InitializeComponent();
        }
    }
}
