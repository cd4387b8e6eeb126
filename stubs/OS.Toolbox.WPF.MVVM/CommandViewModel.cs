// Stand-in for OS.Toolbox.WPF.MVVM: a command with the name it is shown under.
using System.Windows.Input;

namespace OS.Toolbox.WPF.MVVM
{
    public class CommandViewModel
    {
        public CommandViewModel(string displayName, ICommand command)
        {
            DisplayName = displayName;
            Command = command;
        }

        public string DisplayName { get; }

        public ICommand Command { get; }
    }
}
