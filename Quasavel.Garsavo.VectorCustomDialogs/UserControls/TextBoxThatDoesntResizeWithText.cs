using System.Windows;
using System.Windows.Controls;

namespace Quasavel.Garsavo.VectorCustomDialogs.UserControls
{
    /// <summary>
    /// A text box whose width follows its layout slot, not its text, so a long path does not
    /// widen the dialog.
    /// </summary>
    public class TextBoxThatDoesntResizeWithText : TextBox
    {
        protected override Size MeasureOverride(Size constraint)
        {
            return new Size(0, base.MeasureOverride(constraint).Height);
        }
    }
}
