// Stand-in for Monosyne's long touch event and the touch event filter that calls an action for one kind of touch
// event (AbstractTouchEvent.FilterEvent<T>(Action), as UtilsV3.AddBtnPressHandlers uses it). Plain: the stand-in's
// touch dispatch raises no long touches, so a long press handler runs only when a LongTouchEvent is sent.
using System;

namespace Monosyne.Events
{
    public class LongTouchEvent : AbstractTouchEvent
    {
        public LongTouchEvent(Monosyne.Input.Touch touch = null) : base(touch) { }
    }

    public static class TouchEventFilterExtensions
    {
        /// <summary>Calls the action when the event is a <typeparamref name="T"/>.</summary>
        public static void FilterEvent<T>(this AbstractTouchEvent e, Action action) where T : AbstractTouchEvent
        {
            if (e is T)
            {
                action();
            }
        }
    }
}
