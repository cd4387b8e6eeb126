/*
 * Exposes abort, retry and cancel as commands, each paired with a caption string that can be read
 * and replaced.
 */
using System.Windows.Input;

namespace Quasavel.Garsavo.VectorCustomDialogs.ButtonContracts
{
    public interface IAbortRetryCancel
    {
        ICommand AbortCommand { get; }
        ICommand RetryCommand { get; }
        ICommand CancelCommand { get; }

        string AbortString { get; set; }
        string RetryString { get; set; }
        string CancelString { get; set; }
    }
}
