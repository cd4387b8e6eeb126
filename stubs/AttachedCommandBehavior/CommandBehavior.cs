// Stand-in for the AttachedCommandBehavior library, which no registry serves. It routes an event
// of a control to a command: the attached Event names the event, Command and CommandParameter
// say what runs. A control that routes several events holds CommandBehavior items in its attached
// Behaviors collection, each item with its own Event, Command and CommandParameter.
using System;
using System.Linq;
using Expression = System.Linq.Expressions.Expression;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

namespace AttachedCommandBehavior
{
    public class CommandBehavior : Freezable
    {
        public static readonly DependencyProperty EventProperty =
            DependencyProperty.RegisterAttached("Event", typeof(string), typeof(CommandBehavior),
                new PropertyMetadata(null, OnEventChanged));

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(CommandBehavior));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.RegisterAttached("CommandParameter", typeof(object), typeof(CommandBehavior));

        public static readonly DependencyProperty BehaviorsProperty =
            DependencyProperty.RegisterAttached("Behaviors", typeof(CommandBehaviorCollection), typeof(CommandBehavior),
                new PropertyMetadata(null, OnBehaviorsChanged));

        /// <summary>
        /// The hook of the event set directly on a control, kept so that a new Event unhooks it.
        /// </summary>
        private static readonly DependencyProperty EventHookProperty =
            DependencyProperty.RegisterAttached("EventHook", typeof(EventHook), typeof(CommandBehavior));

        public static string GetEvent(DependencyObject obj) => (string)obj.GetValue(EventProperty);

        public static void SetEvent(DependencyObject obj, string value) => obj.SetValue(EventProperty, value);

        public static ICommand GetCommand(DependencyObject obj) => (ICommand)obj.GetValue(CommandProperty);

        public static void SetCommand(DependencyObject obj, ICommand value) => obj.SetValue(CommandProperty, value);

        public static object GetCommandParameter(DependencyObject obj) => obj.GetValue(CommandParameterProperty);

        public static void SetCommandParameter(DependencyObject obj, object value) => obj.SetValue(CommandParameterProperty, value);

        public static CommandBehaviorCollection GetBehaviors(DependencyObject obj) => (CommandBehaviorCollection)obj.GetValue(BehaviorsProperty);

        public static void SetBehaviors(DependencyObject obj, CommandBehaviorCollection value) => obj.SetValue(BehaviorsProperty, value);

        protected override Freezable CreateInstanceCore()
        {
            return new CommandBehavior();
        }

        private static void OnEventChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // An item of a Behaviors collection is hooked by its collection's owner.
            if (d is CommandBehavior)
            {
                return;
            }

            (d.GetValue(EventHookProperty) as EventHook)?.Unhook();
            d.SetValue(EventHookProperty, string.IsNullOrEmpty((string)e.NewValue) ? null : new EventHook(d, d, (string)e.NewValue));
        }

        private static void OnBehaviorsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (e.OldValue as CommandBehaviorCollection)?.Unhook();
            (e.NewValue as CommandBehaviorCollection)?.Hook(d);
        }

        /// <summary>
        /// Handles one event of a control: every time it is raised, the command of the behaviour
        /// runs with the behaviour's parameter.
        /// </summary>
        internal sealed class EventHook
        {
            private readonly DependencyObject _owner;
            private readonly EventInfo _eventInfo;
            private readonly Delegate _handler;

            public EventHook(DependencyObject owner, DependencyObject behavior, string eventName)
            {
                _owner = owner;
                _eventInfo = owner.GetType().GetEvent(eventName)
                             ?? throw new ArgumentException($"{owner.GetType().Name} has no event {eventName}.", nameof(eventName));

                // The handler takes the event's own signature, whatever its argument type, and
                // ignores the arguments.
                var strategy = new ActionExecutionStrategy();
                var parameters = _eventInfo.EventHandlerType.GetMethod("Invoke").GetParameters()
                    .Select(parameter => Expression.Parameter(parameter.ParameterType)).ToArray();
                var execute = Expression.Call(Expression.Constant(strategy),
                    typeof(ActionExecutionStrategy).GetMethod(nameof(ActionExecutionStrategy.Execute)),
                    Expression.Constant(behavior, typeof(DependencyObject)));
                _handler = Expression.Lambda(_eventInfo.EventHandlerType, execute, parameters).Compile();
                _eventInfo.AddEventHandler(owner, _handler);
            }

            public void Unhook()
            {
                _eventInfo.RemoveEventHandler(_owner, _handler);
            }
        }
    }
}
