// Stand-in for the AttachedCommandBehavior library: a command that runs its ExecuteDelegate and
// can always execute.
using System;
using System.Windows.Input;

namespace AttachedCommandBehavior
{
    public class SimpleCommand : ICommand
    {
        public Action<object> ExecuteDelegate { get; set; }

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
            ExecuteDelegate?.Invoke(parameter);
        }
    }
}
