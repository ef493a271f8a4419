/*
 * Opens and closes one scene tooltip with its show and hide animations. The constructor wires the
 * button's Clicked, and Dispose removes it. Open adds a TouchEvent handler to the touch area, and
 * Close removes it; the IsOpened check at the start of each means the handler is added at most
 * once per opening. ShowTooltip and HideTooltip are virtual entry points onto Open and Close, and
 * subclasses can replace the animations through the two Get actions.
 */
using System;
using TelmeRia.Slot.CheatArea.Area;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia.Shared.Slot.Components.InfoTooltip
{
    /// <summary>
    /// A tooltip of the slot scene that its button opens and closes: it opens with its show animation, and a touch
    /// released anywhere on the touch area (or the button again) closes it with its hide animation.
    /// </summary>
    public class InfoTooltip : IDisposable
    {
        protected readonly Game _game;
        protected readonly AbstractButtonNode _button;
        protected readonly ControlNode _tooltip;
        /// <summary>
        /// May be null; the tooltip then closes only through its button or HideTooltip.
        /// </summary>
        protected readonly AbstractTouchArea _touchArea;
        private readonly string _showAnimation;
        private readonly string _hideAnimation;

        public bool IsOpened { get; private set; }

        /// <summary>
        /// The default animation names are "show" and "hide".
        /// </summary>
        public InfoTooltip(Game game, AbstractButtonNode button, ControlNode tooltip, AbstractTouchArea touchArea,
            string showAnimation = "show", string hideAnimation = "hide")
        {
            _game = game;
            _button = button;
            _tooltip = tooltip;
            _touchArea = touchArea;
            _showAnimation = showAnimation;
            _hideAnimation = hideAnimation;

            // With no button, the tooltip opens only through ShowTooltip.
            if (_button != null)
            {
                _button.Clicked += OnButtonClicked;
            }
        }

        public virtual void ShowTooltip()
        {
            Open();
        }

        public virtual void HideTooltip()
        {
            Close();
        }

        protected void Open()
        {
            // A null tooltip leaves IsOpened false, so Close returns early and never touches the
            // null node.
            if (IsOpened || _tooltip == null)
            {
                return;
            }

            // It is marked open before the animation starts, so a click while the show animation
            // plays closes it.
            IsOpened = true;
            if (_touchArea != null)
            {
                // The touch area is listened to only while the tooltip is open.
                _touchArea.TouchEvent += TouchPanelOnUp;
            }

            _tooltip.StartAction(GetTooltipShowAction());
        }

        protected void Close()
        {
            if (!IsOpened)
            {
                return;
            }

            IsOpened = false;
            if (_touchArea != null)
            {
                _touchArea.TouchEvent -= TouchPanelOnUp;
            }

            _tooltip.StartAction(GetTooltipHideAction());
        }

        protected virtual AbstractIntervalAction GetTooltipShowAction()
        {
            return _tooltip.GetAnimation(_showAnimation);
        }

        protected virtual AbstractIntervalAction GetTooltipHideAction()
        {
            return _tooltip.GetAnimation(_hideAnimation);
        }

        /// <summary>A touch released on the touch area (or no touch: a timer) closes the tooltip.</summary>
        protected void TouchPanelOnUp(WidgetNode sender, AbstractTouchEvent touchEvent)
        {
            // Down and other non-up touches are ignored; only a release, or a null event, goes on
            // to close.
            if (touchEvent != null && !(touchEvent is UpEvent))
            {
                return;
            }

            Close();
        }

        private void OnButtonClicked()
        {
            // Opening goes through the virtual ShowTooltip, so an override applies, but closing
            // calls Close directly and so bypasses an overridden HideTooltip.
            if (IsOpened)
            {
                Close();
            }
            else
            {
                ShowTooltip();
            }
        }

        public virtual void Dispose()
        {
            if (_button != null)
            {
                _button.Clicked -= OnButtonClicked;
            }

            // This handler is removed here too, in case the tooltip is disposed while open;
            // IsOpened stays as it was and no hide animation plays.
            if (_touchArea != null)
            {
                _touchArea.TouchEvent -= TouchPanelOnUp;
            }
        }
    }
}
