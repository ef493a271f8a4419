/*
 * OpenPopup brackets a popup's lifetime with events. Creating the returned object sends
 * PopupIsOpened and disposing it sends PopupIsClosed, so it fits a using block. The file also
 * holds a sound event type and a top panel visibility message.
 */
using TelmeRia.Shared.Slot.Events;
using Slots.Common;
using System;

namespace TelmeRia.Slot.Events
{
    public static class SlotEventsHelper
    {
        public static IDisposable OpenPopup(this IEventAggregator eventAggregator)
        {
            return new EventDisposableSource(eventAggregator);
        }

        internal class EventDisposableSource : IDisposable
        {
            private readonly IEventAggregator _eventAggregator;

            public EventDisposableSource(IEventAggregator eventAggregator)
            {
                _eventAggregator = eventAggregator;
                _eventAggregator.SendMessage<SlotEvents.PopupIsOpened>();
            }

            /// <summary>
            /// Each call sends another PopupIsClosed, because nothing records an earlier dispose.
            /// </summary>
            public void Dispose()
            {
                _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
            }
        }
    }

    namespace SoundEvents
    {
        public class StartFreeSpinsClose
        { }
    }

    public class TopPanelEvents
    {
        public class TopPanelVisible
        {

            public bool IsVisible;
            public TopPanelVisible(bool v)
            {
                IsVisible = v;
            }
        };
    }

}
