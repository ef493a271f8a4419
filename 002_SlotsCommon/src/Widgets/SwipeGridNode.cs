/*
 * A table node that turns swipes inside it into one of four direction events and consumes them;
 * every other event takes the table's usual dispatch.
 */
using Monosyne.Events;
using Monosyne.Input;
using Monosyne.MVC;
using Monosyne.Scene.V3.Widgets;

namespace Slots.Common.Widgets
{
    /// <summary>A table of pages in rows and columns that tells which way it was swiped (a swipe on it is taken).</summary>
    public class SwipeGridNode : TableNode
    {
        public SwipeGridNode(Monosyne.Game game, IDataViewBinding binding) : base(game, binding)
        {
        }

        public event System.Action SwipeUp;
        public event System.Action SwipeDown;
        public event System.Action SwipeLeft;
        public event System.Action SwipeRight;

        public override void DispatchEvent(Event e)
        {
            // A swipe for which IsInPoint fails at its touch location goes to the base dispatch
            // like any other event.
            if (e is SwipeEvent swipe && IsInPoint(swipe.Touch.Location))
            {
                switch (swipe.Direction)
                {
                    case SwipeDirection.DirectionUp:
                        SwipeUp?.Invoke();
                        break;
                    case SwipeDirection.DirectionDown:
                        SwipeDown?.Invoke();
                        break;
                    case SwipeDirection.DirectionLeft:
                        SwipeLeft?.Invoke();
                        break;
                    case SwipeDirection.DirectionRight:
                        SwipeRight?.Invoke();
                        break;
                }

                // The swipe is accepted even when no handler is subscribed or no case matches its
                // direction, so the table's own handling never receives it.
                swipe.Accept();
            }
            else
            {
                base.DispatchEvent(e);
            }
        }
    }
}
