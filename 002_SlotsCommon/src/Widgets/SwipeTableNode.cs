/*
 * A table node that turns swipe gestures and mouse wheel moves inside its bounds into SwipeNext
 * and SwipePrevious events. Portrait mode maps up to next and down to previous, and landscape maps
 * left and right; other directions raise nothing. Both type checks run for each event, and only
 * events whose touch location is inside the node are handled.
 */
using Monosyne.Events;
using Monosyne.Input;
using Monosyne.MVC;
using Monosyne.Scene.V3.Widgets;

namespace Slots.Common.Widgets
{
    public class SwipeTableNode : TableNode
    {
        protected readonly bool IsPortraitOrientation;

        public SwipeTableNode(Monosyne.Game game, IDataViewBinding binding, bool isPortraitOrientation) : base(game, binding)
        {
            IsPortraitOrientation = isPortraitOrientation;
        }

        public event System.Action SwipeNext;
        public event System.Action SwipePrevious;

        /// <summary>
        /// Subclasses can clear this to handle swipes while leaving them unaccepted; wheel events
        /// are accepted regardless.
        /// </summary>
        protected bool IsAcceptSwipeEvent = true;

        public override void DispatchEvent(Event e)
        {
            var le = e as SwipeEvent;
            if (le != null && IsInPoint(le.Touch.Location))
            {
                OnSwipe(le.Direction);
                if (IsAcceptSwipeEvent)
                {
                    le.Accept();
                }
            }

            var evt = e as WheelEvent;
            if (evt != null && IsInPoint(evt.Touch.Location))
            {
                // Any positive delta means next; zero or negative means previous.
                if (evt.WheelDelta > 0)
                {
                    SwipeNext?.Invoke();
                }
                else
                {
                    SwipePrevious?.Invoke();
                }

                evt.Accept();
            }
        }

        private void OnSwipe(SwipeDirection direction)
        {
            if (IsPortraitOrientation)
            {
                switch (direction)
                {
                    case SwipeDirection.DirectionUp:
                        SwipeNext?.Invoke();
                        break;
                    case SwipeDirection.DirectionDown:
                        SwipePrevious?.Invoke();
                        break;
                }
                // Portrait mode ignores left and right swipes.
                return;
            }

            switch (direction)
            {
                case SwipeDirection.DirectionLeft:
                    SwipeNext?.Invoke();
                    break;
                case SwipeDirection.DirectionRight:
                    SwipePrevious?.Invoke();
                    break;
            }
        }
    }
}
