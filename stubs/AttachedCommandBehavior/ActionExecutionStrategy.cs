// Stand-in for the AttachedCommandBehavior library: runs the command of a behaviour with its
// parameter when the hooked event is raised.
using System.Windows;

namespace AttachedCommandBehavior
{
    public class ActionExecutionStrategy
    {
        /// <summary>
        /// The command and the parameter are read when the event is raised, so later bindings
        /// count.
        /// </summary>
        public void Execute(DependencyObject behavior)
        {
            var command = CommandBehavior.GetCommand(behavior);
            var parameter = CommandBehavior.GetCommandParameter(behavior);

            if (command != null && command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
    }
}
