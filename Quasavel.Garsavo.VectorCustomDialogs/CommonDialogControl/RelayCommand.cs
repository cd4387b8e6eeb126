using System;
using System.Windows.Input;

namespace Quasavel.Garsavo.VectorCustomDialogs.CommonDialogControl
{
    /// <summary>
    /// Command that runs the given delegates. Created with requeryOnCommandManager true, it lets
    /// WPF ask CanExecute again whenever the CommandManager suggests it; otherwise the view models
    /// refresh a button by replacing its command and raising PropertyChanged.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;
        private readonly bool _requeryOnCommandManager;

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
            : this(execute, canExecute, false)
        {
        }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute, bool requeryOnCommandManager)
        {
            _execute = execute;
            _canExecute = canExecute;
            _requeryOnCommandManager = requeryOnCommandManager;
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                if (_requeryOnCommandManager)
                {
                    CommandManager.RequerySuggested += value;
                }
            }
            remove
            {
                if (_requeryOnCommandManager)
                {
                    CommandManager.RequerySuggested -= value;
                }
            }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
