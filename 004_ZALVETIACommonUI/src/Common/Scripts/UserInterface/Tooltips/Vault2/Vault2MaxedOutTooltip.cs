/*
 * A vault tooltip for a maxed-out state that adds a buy button, coin and price text, and an
 * optional reset countdown to the shared purchase tooltip. Update takes a
 * Vault2ShowMaxedOutTooltipEvent, stores its payment page and either starts a countdown or
 * switches to the no-timer layout. The countdown shows whole days while at least two days are
 * left, and hours and minutes after that. Pressing the button sends a buy event and marks the
 * tooltip as pressed. A hide without a press sends a timeout event for the same payment page
 * instead.
 */
using System;
using ZALVETIA.Common.Model.Tooltip;
using ZALVETIA.Common.UserInterface.Tooltips.Abstract;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Events.Vault2;
using Slots.Common.Payments.Model;
using Slots.Common.Timer;

namespace ZALVETIA.Common.UI.UserInterface.Tooltips.Vault2
{
    public class Vault2MaxedOutTooltip : Vault2PurchaseTooltip
    {
        #region Constants

        private const string Closed = "hide_tooltip_unlock";
        private const string Open = "show_tooltip_maxed_out";

        #endregion

        #region Fields

        private readonly AbstractTextRendererNode _days;
        private readonly AbstractTextRendererNode _hours;
        private readonly AbstractTextRendererNode _minutes;
        private readonly ControlNode _statesTimer;
        private readonly ControlNode _statesTooltip;

        private PaymentPageLppcModel _paymentPage;
        private CountdownWrapper _resetTimer;

        #endregion

        #region Constructors and Destructors

        public Vault2MaxedOutTooltip(IEventAggregator eventAggregator, ControlNode sceneObject, ContainerNode parentScene)
            : base(PromotionTooltipType.Vault2MaxedOut, eventAggregator, sceneObject, parentScene, Open, Closed)
        {
            _button.Clicked += () =>
            {
                // Clicks while hidden are ignored, so no buy event leaves a closed tooltip.
                if (!IsShown)
                {
                    return;
                }

                // Setting _pressed stops OnHide from also reporting a timeout for this showing.
                _pressed = true;
                EventAggregator.SendMessage(new Vault2BuyEvent(_paymentPage, Vault2BuySource.Tooltip));
            };

            _days = ControlNode.FindById<BitmapTextNode>("days");
            _hours = ControlNode.FindById<BitmapTextNode>("hours");
            _minutes = ControlNode.FindById<BitmapTextNode>("minutes");

            _statesTimer = ControlNode.FindById<ControlNode>("statesTimer");
            _statesTooltip = ControlNode.FindById<ControlNode>("statesTooltip");
        }

        #endregion

        #region Public Methods and Operators

        public override void Update<TMessageType>(TMessageType message)
        {
            if (message is Vault2ShowMaxedOutTooltipEvent unlockEvent)
            {
                _paymentPage = unlockEvent.PaymentPage;
                _coinsText.TextRenderer.Text = unlockEvent.Coins.ToCommaSeparatedString();
                // The cost is formatted with its fractional part after a literal "UNLOCK $"
                // prefix.
                _price.TextRenderer.Text = "UNLOCK $" + unlockEvent.Cost.ToCommaSeparatedStringWithFractional();
                SetResetTimer(unlockEvent.IsResetTimerEnabled, unlockEvent.ResetEndDate);
            }

            // Fields are filled before the base update, so the base sees the new text already set.
            base.Update(message);
        }

        #endregion

        protected override void OnHide()
        {
            // The timeout event goes out only for a shown tooltip that closed without its button
            // being pressed.
            if (!_pressed && IsShown)
            {
                EventAggregator.SendMessage(new Vault2MaxedOutTooltipTimeoutEvent(_paymentPage));
            }

            base.OnHide();
            // The countdown stops on every hide, and the next Update builds a new one.
            _resetTimer?.Dispose();
        }

        #region Methods

        private void SetResetTimer(bool isResetTimerEnabled, DateTime resetEndDate)
        {
            // Any earlier countdown is disposed first, so two timers never write the same text
            // nodes.
            _resetTimer?.Dispose();

            if (!isResetTimerEnabled)
            {
                StatesTooltipNoTimer();
                return;
            }

            // The countdown runs on the control node's frame pulse. It calls UpdateResetTimer with
            // the time left and ResetTimerCompleted when it finishes.
            _resetTimer = new CountdownWrapper(ControlNode.FramePulse);

            _resetTimer.Initialize(UpdateResetTimer, resetEndDate, ResetTimerCompleted);

            StatesTooltipTimer();
        }

        private void UpdateResetTimer(TimeSpan timeSpan)
        {
            // Days round up. For example, 2 days 3 hours gives TotalDays 2.125, which is shown as
            // 3.
            if (timeSpan.Days >= 2)
            {
                SetTimerDays((int) Math.Ceiling(timeSpan.TotalDays));
                return;
            }

            var hours = (int) timeSpan.TotalHours;
            // Minutes round up by adding one to the whole minutes. For example, 1:59:30 gives
            // minutes 60, which the check below turns into hours 2 and minutes 0. Likewise, 10
            // seconds left shows 00:01. Hours come from TotalHours, so values up to 47 are
            // possible here.
            var minutes = timeSpan.Minutes + 1;

            if (minutes == 60)
            {
                hours++;
                minutes = 0;
            }

            SetTimerTime(hours, minutes);
        }

        private void ResetTimerCompleted()
        {
            // When the countdown ends, the display is forced to 00:00 in the hours layout.
            SetTimerTime(0, 0);
        }

        private void SetTimerDays(int days)
        {
            _days.TextRenderer.Number = days;
            StatesTimerDay();
        }

        private void SetTimerTime(int hours, int minutes)
        {
            // Both parts are zero-padded to two digits, for example 5 becomes "05".
            _hours.TextRenderer.Text = $"{hours:00}";
            _minutes.TextRenderer.Text = $"{minutes:00}";
            StatesTimerHours();
        }

        private void StatesTimerDay()
        {
            _statesTimer.StateMachine.SendEvent("day");
        }

        private void StatesTimerHours()
        {
            _statesTimer.StateMachine.SendEvent("hours");
        }

        private void StatesTooltipNoTimer()
        {
            // The state names are sent exactly as spelled; they must match the scene's state
            // machine.
            _statesTooltip.StateMachine.SendEvent("tooltopNoTimer");
        }

        private void StatesTooltipTimer()
        {
            _statesTooltip.StateMachine.SendEvent("tooltopTimer");
        }

        #endregion

        /// <summary>
        /// The countdown is disposed before the base disposal, so it stops writing to nodes being
        /// torn down.
        /// </summary>
        public override void Dispose()
        {
            _resetTimer?.Dispose();
            base.Dispose();
        }
    }
}
