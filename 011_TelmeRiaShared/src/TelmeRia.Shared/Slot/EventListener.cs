/*
 * Forwards events from a source to OnEvent only while a condition holds. Callers first supply
 * subscribe and unsubscribe delegates, then call StartListenWhile, which marks listening and
 * attaches RaiseEvent to the source. On the first event that fails the flag or condition check,
 * the listener stops and detaches itself. Another StartListenWhile is needed to resume.
 */
using System;
using TelmeRia.Core.Conditions;

namespace TelmeRia.Shared.Slot
{
    public class EventListener<TEventSource, TEvent> : IEventListener<TEvent>
    {
        public event Action<TEvent> OnEvent;

        private 
            Action<TEventSource, Action<TEvent>> _subscribe;

        private 
            Action<TEventSource, Action<TEvent>> _unsubscribe;

        private readonly TEventSource _eventSource;

        private ICondition _eventCondition;

        private bool _isListening;

        public EventListener(TEventSource eventSource)
        {
            _eventSource = eventSource;
        }

        protected void RaiseEvent(TEvent data)
        {
            if (CanInvoke())
            {
                OnEvent?.Invoke(data); 
                return;
            }
            _isListening = false;
            Unsubscribe();
        }

        protected virtual bool CanInvoke()
        {
            // _eventCondition is only set by StartListenWhile, so this check assumes that call has
            // happened.
            return _isListening && _eventCondition.IsSatisfied();
        }

        public void StartListenWhile(ICondition condition)
        {
            _isListening = true;
            _eventCondition = condition;
            Subscribe();
        }

        /// <summary>
        /// If no subscribe delegate was supplied beforehand, nothing is attached. Both wrappers
        /// pass RaiseEvent on this instance, so the unsubscribe delegate compares equal to the one
        /// subscribed.
        /// </summary>
        private void Subscribe() => _subscribe?.Invoke(_eventSource, RaiseEvent);

        private void Unsubscribe() => _unsubscribe?.Invoke(_eventSource, RaiseEvent);

        public void Subscribe(Action<TEventSource, Action<TEvent>> subscribe)
        {
            _subscribe = subscribe;
        }

        public void Unsubscribe( Action<TEventSource, Action<TEvent>> unsubscribe)
        {
            _unsubscribe = unsubscribe;
        }
    }
}
