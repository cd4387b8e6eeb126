// Stand-in for the AttachedCommandBehavior library: the behaviours of a control that routes
// several events, each hooked on the control that holds the collection.
using System.Collections.Generic;
using System.Windows;

namespace AttachedCommandBehavior
{
    public class CommandBehaviorCollection : FreezableCollection<CommandBehavior>
    {
        private readonly List<CommandBehavior.EventHook> _hooks = new List<CommandBehavior.EventHook>();

        internal void Hook(DependencyObject owner)
        {
            foreach (var behavior in this)
            {
                _hooks.Add(new CommandBehavior.EventHook(owner, behavior, CommandBehavior.GetEvent(behavior)));
            }
        }

        internal void Unhook()
        {
            _hooks.ForEach(hook => hook.Unhook());
            _hooks.Clear();
        }

        protected override Freezable CreateInstanceCore()
        {
            return new CommandBehaviorCollection();
        }
    }
}
