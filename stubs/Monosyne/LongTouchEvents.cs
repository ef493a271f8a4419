// Stand-in for Monosyne's long touch (Monosyne.Events): the event a widget gets when a touch is held, and the
// filter that runs an action for touch events of one kind.
using System;
using Monosyne.Input;

namespace Monosyne.Events
{
    /// <summary>A touch held on a widget.</summary>
    public class LongTouchEvent : AbstractTouchEvent
    {
        public LongTouchEvent(Touch touch = null) : base(touch) { }
    }

    public static class TouchEventFilterExtension
    {
        /// <summary>Runs the action when the touch event is of the kind asked for; true when it was.</summary>
        public static bool FilterEvent<T>(this AbstractTouchEvent touchEvent, Action action) where T : AbstractTouchEvent
        {
            if (!(touchEvent is T))
            {
                return false;
            }

            action();
            return true;
        }
    }
}
