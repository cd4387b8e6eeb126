/*
 * Exposes accept and cancel as commands, each with a caption string that can be set.
 */
using System.Windows.Input;

namespace Quasavel.Garsavo.VectorCustomDialogs.ButtonContracts
{
    public interface IAcceptCancel
    {
        ICommand AcceptCommand { get; }
        ICommand CancelCommand { get; }

        string AcceptString { get; set; }
        string CancelString { get; set; }
    }
}
