/*
 * Big-win popup that counts the coin value up from zero while its show state plays, and lets the
 * player skip and then dismiss it by touch. SetWinAmount chooses the counting or no-counter path,
 * attaches the first-touch handler and posts "show". The first touch stops the count, writes the
 * final amount, fades the sound, posts "skip" and swaps itself for the second-touch handler. The
 * second touch plays "collapse" and closes the popup when it ends. Dispose detaches every handler
 * this class may have attached.
 */
using ZALVETIA.Common.UserInterface.Challenges;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Events;


namespace ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin
{
    public class BaseExtraWinPopupWithCounter : BaseExtraWinPopup
    {

        private ControlNode _coinValueStates;

        /// <summary>
        /// State of coinsValueStates whose enter action starts the counter and whose duration sets
        /// how long the count runs.
        /// </summary>
        protected Monosyne.Fsm.AbstractState _showState;

        protected CountingAnimator _countingAnimatorGainedQuantity;

        protected MultilineBitmapTextNode _textField;

        private WidgetNode _widget;

        protected long _prizeAmount;

        public BaseExtraWinPopupWithCounter(ContainerNode node) : base(node)
        {
            
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            var widgets = _sceneObject.FindByType<WidgetNode>();
            if (!widgets.IsNullOrEmpty())
            {
                // Only the first WidgetNode found receives touches.
                _widget = widgets[0];
            }

            _coinValueStates = _sceneObject.FindById<ControlNode>("coinsValueStates");

            // Without coinsValueStates, _showState and _textField stay null.
            if (_coinValueStates != null)
            {
                _showState = _coinValueStates.StateMachine.FindStateById("show");
                _textField = _coinValueStates.FindById<MultilineBitmapTextNode>("coinsValue");
            }
        }

        public override void SetWinAmount(long winAmount)
        {
            // A positive amount is stored and the counter is hooked to the show state. Zero or a
            // negative amount turns the counter off through the optional counterStates and
            // soundStates nodes and leaves _prizeAmount unchanged. With 0, for example, the first
            // touch later fades the soundWithoutCounter node.
            if (winAmount > 0L)
            {
                _prizeAmount = winAmount;
                _showState.EnterAction.Beginning += IncreaseCoinsCounterAsync;
            }
            else
            {
                _sceneObject.FindById<ControlNode>("counterStates")?.StateMachine.SendEvent("counter_dis");
                _sceneObject.FindById<ControlNode>("soundStates")?.StateMachine.SendEvent("withoutCounter");
            }

            _widget.TouchEvent += OnFirstTouch;

            ((ControlNode)_sceneObject).PostStateMachineEvent("show");
        }

        private void OnFirstTouch(WidgetNode widget, AbstractTouchEvent e)
        {
            // Only TouchEvent instances count; other touch event types leave this handler attached
            // for the next touch.
            if (!(e is TouchEvent))
            {
                return;
            }

            // Swapping handlers makes the next accepted touch dismiss the popup instead of
            // skipping again.
            _widget.TouchEvent -= OnFirstTouch;
            _widget.TouchEvent += OnSecondTouch;

            _countingAnimatorGainedQuantity?.Stop();

            // Unhooking keeps the counter from starting if the show state is entered after a skip.
            _showState.EnterAction.Beginning -= IncreaseCoinsCounterAsync;

            if (_textField != null)
            {
                // Writes the final value so that a skipped count still ends on the full prize.
                _textField.TextRenderer.Text = _prizeAmount.ToCommaSeparatedString();
            }

            var stateName = _prizeAmount > 0L ? "soundWithCounter" : "soundWithoutCounter";

            _sceneObject.FindById<ControlNode>(stateName)?.StateMachine.SendEvent("fadeOut");

            _sceneObject.PostStateMachineEvent("skip");
        }

        private void OnSecondTouch(WidgetNode widget, AbstractTouchEvent e)
        {
            if (!(e is TouchEvent))
            {
                return;
            }

            var mainPopupStates = _sceneObject.FindById<ControlNode>("popupMainStates");
            var stateCollapse = mainPopupStates?.StateMachine.FindStateById("collapse");
            if (stateCollapse != null)
            {
                // Close runs when the collapse enter action is done. If popupMainStates or its
                // collapse state is missing, the touch has no effect.
                stateCollapse.EnterActionDone += Close;
                mainPopupStates.PostStateMachineEvent("collapse");
            }
        }

        protected virtual void IncreaseCoinsCounterAsync()
        {
            // Counts from 0 to _prizeAmount into _textField. CountingDuration is the show state's
            // enter-action duration cast to int, which drops any fractional part.
            _countingAnimatorGainedQuantity = new CountingAnimator(0D, _prizeAmount, _textField, "{0}")
            {
                CountingDuration = (int) _showState.EnterAction.DurationInMilliseconds

            };
            _countingAnimatorGainedQuantity.Start(0);
        }

        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Stopping the animator and removing the handlers keeps any of them from running
                // on this instance after disposal.
                _countingAnimatorGainedQuantity?.Stop();
                _countingAnimatorGainedQuantity = null;
                if (_showState != null)
                {
                    _showState.EnterAction.Beginning -= IncreaseCoinsCounterAsync;
                }

                if (_widget != null)
                {
                    _widget.TouchEvent -= OnFirstTouch;
                    _widget.TouchEvent -= OnSecondTouch;
                }
            }

            base.Dispose(disposing);
        }
    }
}
