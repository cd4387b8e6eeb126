/*
 * Exposes abort, retry and ignore as commands, each paired with a caption string that can be read
 * and replaced.
 */
using System.Windows.Input;

namespace Quasavel.Garsavo.VectorCustomDialogs.ButtonContracts
{
    public interface IAbortRetryIgnore
    {
        ICommand AbortCommand { get; }
        ICommand RetryCommand { get; }
        ICommand IgnoreCommand { get; }

        string AbortString { get; set; }
        string RetryString { get; set; }
        string IgnoreString { get; set; }
    }
}
