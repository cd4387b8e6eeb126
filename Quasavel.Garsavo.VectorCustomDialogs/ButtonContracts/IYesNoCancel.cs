/*
 * Exposes yes, no and cancel as commands, each paired with a caption string that can be read and
 * replaced.
 */
using System.Windows.Input;

namespace Quasavel.Garsavo.VectorCustomDialogs.ButtonContracts
{
    public interface IYesNoCancel
    {
        ICommand YesCommand { get; }
        ICommand NoCommand { get; }
        ICommand CancelCommand { get; }

        string YesString { get; set; }
        string NoString { get; set; }
        string CancelString { get; set; }
    }
}
