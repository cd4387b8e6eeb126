/*
 * Exposes a single OK command with a caption that can be set.
 */
using System.Windows.Input;

namespace Quasavel.Garsavo.VectorCustomDialogs.ButtonContracts
{
    public interface IOk
    {
        ICommand OkCommand { get; }

        string OkString { get; set; }
    }
}
