/*
 * Exposes retry and cancel as commands, each with a caption string that can be set.
 */
using System.Windows.Input;

namespace Quasavel.Garsavo.VectorCustomDialogs.ButtonContracts
{
    public interface IRetryCancel
    {
        ICommand RetryCommand { get; }
        ICommand CancelCommand { get; }

        string RetryString { get; set; }
        string CancelString { get; set; }
    }
}
