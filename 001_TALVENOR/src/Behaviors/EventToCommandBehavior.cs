/*
 * Attaches a handler, built by reflection, to the event named by EventName on the attached view,
 * and removes the same handler on detach. When the event fires, the handler runs Command with the
 * event args as its parameter, but only if CanExecute accepts them.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace TALVENOR.Behaviors
{
    /// <summary>
    /// Runs Command whenever the attached view raises the event named EventName.
    /// </summary>
    public class EventToCommandBehavior : Behavior<View>
    {
        private EventInfo _eventInfo;
        private Delegate _handler;

        public string EventName { get; set; }

        public ICommand Command { get; set; }

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);

            _eventInfo = bindable.GetType().GetRuntimeEvent(EventName);
            if (_eventInfo == null)
                throw new ArgumentException($"EventToCommandBehavior: can't find an event named '{EventName}'");

            var method = typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(OnEvent));
            // CreateDelegate adapts OnEvent to the event's own delegate type. This works when that
            // type's parameters fit (object, EventArgs).
            _handler = method.CreateDelegate(_eventInfo.EventHandlerType, this);
            _eventInfo.AddEventHandler(bindable, _handler);
        }

        protected override void OnDetachingFrom(View bindable)
        {
            // Keeping the delegate from attach lets this exact instance be removed. The null check
            // covers an attach that threw before the event was found.
            _eventInfo?.RemoveEventHandler(bindable, _handler);
            _eventInfo = null;
            _handler = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnEvent(object sender, EventArgs eventArgs)
        {
            if (Command != null && Command.CanExecute(eventArgs))
                Command.Execute(eventArgs);
        }
    }
}
