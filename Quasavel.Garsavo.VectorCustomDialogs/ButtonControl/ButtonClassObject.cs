/*
 * Bundles the user control that shows a dialog's buttons with the button set it represents and the
 * caption strings for those buttons, in the order the factory supplies them.
 */
using System.Windows.Controls;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;

namespace Quasavel.Garsavo.VectorCustomDialogs.ButtonControl
{
    public class ButtonClassObject
    {
        public ButtonClassObject(UserControl buttonControlType, ButtonFactory.DialogButtons buttonsClassType,string[] buttonCaptions)
        {
            ButtonCaptions = buttonCaptions;
            ButtonsClassType = buttonsClassType;
            ButtonControl = buttonControlType;
        }

        public string[] ButtonCaptions { get; set; }

        public ButtonFactory.DialogButtons ButtonsClassType { get; set; }

        public UserControl ButtonControl { get; set; }
    }
}
