/*
 * Lets view models make WPF's CommandManager re-query CanExecute, calling it synchronously on the
 * application dispatcher's thread.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Quasavel.Garsavo.StandardGuiResources.Base
{
    public class BaseViewModel : NotifyPropertyChangedBase
    {
        protected virtual void RequeryCanExecute()
        {
           System.Windows.Application.Current.Dispatcher.Invoke(CommandManager.InvalidateRequerySuggested);
        }
    }
}
