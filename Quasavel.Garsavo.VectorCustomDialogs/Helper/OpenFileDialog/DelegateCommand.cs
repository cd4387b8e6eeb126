using System;
using System.Windows.Input;

namespace Quasavel.Garsavo.VectorCustomDialogs.Helper.OpenFileDialog
{
    /// <summary>
    /// Command that runs an action with its parameter cast to T; it can always execute.
    /// </summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> _execute;

        public DelegateCommand(Action<T> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute((T)parameter);
        }
    }
}
