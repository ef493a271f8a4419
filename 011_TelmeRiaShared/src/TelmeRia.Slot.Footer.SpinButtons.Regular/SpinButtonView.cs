/*
 * Drives the spin button through named states. Each To* method cancels any touch in progress, sets
 * whether the button takes touches, and posts a state id from the current StateIds set. Clicks and
 * long clicks pass through the overridable DoClick and DoLongClick to the Click and LongClick
 * events, and the button is also bound to the SpinStop game control.
 */
using System;
using TelmeRia.Shared;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Footer.SpinButtons.Regular
{
    public class SpinButtonView : IDisposableExt
    {
        protected readonly AbstractButtonNode _button;
        /// <summary>
        /// Subclasses swap this set, and a new set shows at the next To* call.
        /// </summary>
        protected SpinButtonStateIds StateIds;
        /// <summary>
        /// This is true only from ToEnabledSkip until ToDisabledSkip, or until a subclass clears
        /// it.
        /// </summary>
        protected bool _isSkip;

        /// <summary>
        /// Starting each event with an empty delegate lets it be invoked with no subscribers
        /// without a null check.
        /// </summary>
        public event Action Click = () => { };

        public event Action LongClick = () => { };

        private readonly Touch _emptyTouch = new Touch(TouchDeviceType.Regular, true, 0, Point.Zero, 0);

        public event Action Disposing = () => { };

        public SpinButtonView(AbstractButtonNode button, SpinButtonStateIds stateIds = null)
        {
            if (button == null) throw new ArgumentNullException("button");

            _button = button;
            // A null set falls back to the AutoSpin ids.
            StateIds = stateIds ?? SpinButtonStateIds.AutoSpin;

            _button.AddBtnPressHandlers(DoLongClick, DoClick);

            _button.AddGameControlHandler(GameButton.SpinStop);
        }

        public virtual void ToEnabledSpin()
        {
            ProcessButton(true, StateIds.EnabledSpin);
        }

        public virtual void ToDisabledSpin()
        {
            ProcessButton(false, StateIds.DiabledSpin);
        }

        public virtual void ToEnabledStop()
        {
            ProcessButton(true, StateIds.EnabledStop);
        }

        public virtual void ToEnabledSkip()
        {
            _isSkip = true;
            ProcessButton(true, StateIds.EnabledSkip);
        }

        public virtual void ToDisabledSkip()
        {
            _isSkip = false;
            ProcessButton(false, StateIds.DisabledSkip);
        }

        public virtual void ToDisabledStop()
        {
            ProcessButton(false, StateIds.DisabledStop);
        }

        protected void ProcessButton(bool acceptTouch, string stateId)
        {
            var cancelEvent = new CancelTouchEvent(_emptyTouch);

            // Only ButtonNode is handled. Any other AbstractButtonNode throws
            // NotSupportedException before Disabled or the state is touched.
            var reg = _button as ButtonNode;
            if (reg != null)
            {
                reg.SendEvent(cancelEvent);
            }
            else
            {
                throw new NotSupportedException("This type of button isn't supported: type = " + _button.GetType());
            }

            // Disabled is set before the state event is posted.
            _button.Disabled = !acceptTouch;

            _button.PostStateMachineEvent(stateId);
        }

        protected virtual void DoClick()
        {
            Click();
        }

        protected virtual void DoLongClick()
        {
            LongClick();
        }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            // Disposing is raised before IsDisposed is set, so handlers still see false. The
            // game-control handler is removed last.
            Disposing.Invoke();
            IsDisposed = true;

            if (_button != null) _button.RemoveGameControlHandler();
        }
    }
}
