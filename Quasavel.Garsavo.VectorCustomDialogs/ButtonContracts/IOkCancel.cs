/*
 * Exposes OK and cancel as commands, each with a caption string that can be set.
 */
using System.Windows.Input;

namespace Quasavel.Garsavo.VectorCustomDialogs.ButtonContracts
{
    public interface IOkCancel
    {
        ICommand OkCommand { get; }
        ICommand CancelCommand { get; }

        string OkString { get; set; }
        string CancelString { get; set; }
    }
}
