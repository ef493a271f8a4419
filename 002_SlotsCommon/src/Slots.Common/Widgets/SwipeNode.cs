/*
 * Turns swipe gestures and mouse-wheel turns inside the node into SwipeNext and SwipePrevious
 * events, with the swipe axis following the orientation passed to the constructor.
 */
using Monosyne;
using Monosyne.Events;
using Monosyne.Input;
using Monosyne.Scene.V3.Widgets;
using System;

namespace Slots.Common.Widgets
{
    public class SwipeNode : ScrollAreaNode
    {
        public event Action SwipeNext;
        public event Action SwipePrevious;

        protected readonly bool IsPortraitOrientation;
        /// <summary>
        /// Subclasses may clear this to react to a swipe without accepting the event.
        /// </summary>
        protected bool IsAcceptSwipeEvent = true;

        public SwipeNode(Monosyne.Game game,
            Size contentSize,
            bool isPortraitOrientation,
            int capacity = 0) : base(game, contentSize, capacity)
        {
            IsPortraitOrientation = isPortraitOrientation;
        }

        public override void DispatchEvent(Event e)
        {
            // A swipe is handled only when the node is enabled and the touch lies inside it.
            if (e is SwipeEvent swipe
                && !Disabled
                && IsInPoint(swipe.Touch.Location))
                {
                OnSwipe(swipe.Direction);

                if (IsAcceptSwipeEvent)
                {
                swipe.Accept();
            }
            }

            if (e is WheelEvent wheel
               && !Disabled
               && IsInPoint(wheel.Touch.Location))
            {
                // A positive delta means next, while zero or a negative delta means previous; the
                // wheel event is always accepted once handled.
                if (wheel.WheelDelta > 0)
                {
                    SwipeNext?.Invoke();
                }
                else
                {
                    SwipePrevious?.Invoke();
                }

                wheel.Accept();
            }
        }

        private void OnSwipe(SwipeDirection direction)
        {
            // In portrait, Up means next and Down means previous; in landscape, Left means next
            // and Right means previous. Swipes along the other axis raise nothing.
            if (IsPortraitOrientation)
            {
                switch (direction)
                {
                    case SwipeDirection.Up:
                        {
                            SwipeNext?.Invoke();
                            break;
                        }
                    case SwipeDirection.Down:
                        {
                            SwipePrevious?.Invoke();
                            break;
                        }
                }
            }
            else
            {
                switch (direction)
                {
                    case SwipeDirection.Left:
                        {
                            SwipeNext?.Invoke();
                            break;
                        }
                    case SwipeDirection.Right:
                        {
                            SwipePrevious?.Invoke();
                            break;
                        }
                }
            }
        }
    }
}
