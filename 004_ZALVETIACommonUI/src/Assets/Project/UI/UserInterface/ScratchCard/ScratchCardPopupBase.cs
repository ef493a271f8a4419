/*
 * Base for the scratch-card play popup. Subclasses supply the scene nodes and the state and event
 * names, and this class drives them. OnInitialize connects the popup animation's
 * "initAnimFinished" event to StartAnimationFinished. SetData fills in the reward title and the
 * card number. ShowHighlightAreaAsync and HideHighlightAreaAsync switch the hint communications
 * between the coins area and the multiplier area. Two private flags make each hint appear at most
 * once per instance, and HideWithAnimation sends the popup's hide event.
 */
using System;
using System.Threading;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Monosyne.Ext;
using ZALVETIA.Common.UI.UserInterface.ScratchCard.Enums;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.ScratchCard
{
    public abstract class ScratchCardPopupBase : PopupV3Layout<Unit>
    {
        public event Action StartAnimationFinished;
        
        /// <summary>
        /// Set once the coins hint has been shown and never cleared, so later coins activations on
        /// this instance skip the hint.
        /// </summary>
        private bool _coinsHintShowed;
        /// <summary>
        /// Set once the multiplier hint has been shown and never cleared, so that hint also appears
        /// at most once per instance.
        /// </summary>
        private bool _multiplierHintShowed;

        protected abstract ControlNode PopupAnim { get; }
        protected abstract BitmapTextNode TitleRewardText { get; }
        protected abstract ControlNode ScratchCommunications { get; }
        protected abstract BitmapTextNode PickAmountCoins { get; }
        protected abstract BitmapTextNode PickAmountMultiplier { get; }
        protected abstract ControlNode JackpotAnim { get; }
        protected abstract ControlNode SquaresTxtStates { get; }
        protected abstract BitmapTextNode CardNumber { get; }
        protected abstract string ShowCoinsCommunicationsState { get; }
        protected abstract string ShowMultiplierCommunicationsState { get; }
        protected abstract string HideCoinsCommunicationsState { get; }
        protected abstract string HideMultiplierCommunicationState { get; }
        protected abstract string JackpotShowState { get; }
        protected abstract string HideState { get; }
        protected abstract string ManyPicksState { get; }
        protected abstract string OnePickState { get; }

        public abstract LayoutGroupNode CoinItemsHolder { get; }
        public abstract LayoutGroupNode MultiplierItemsHolder { get; }

        public abstract ContainerNode BackgroundPlaceHolder { get; }

        protected ScratchCardPopupBase(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Clearing first leaves this as the only filter on PopupAnim. Calling OnInitialize
            // again would replace the handler rather than add a second one.
            PopupAnim.EventFilters.Clear();
            // Fires when the popup animation emits an event named initAnimFinished. The
            // null-conditional invoke allows the event to have no subscribers.
            PopupAnim.EventFilters.Add(new Slots.Common.EventFilterByEventName("initAnimFinished", () => StartAnimationFinished?.Invoke()));
        }

        public void SetData(long jackpotAmountReward, int cardNumber)
        {
            TitleRewardText.TextLineRenderer.Text = jackpotAmountReward.ToCommaSeparatedString();
            SetFormattedCardNumber(cardNumber);
        }
        
        public void ShowJackpotAnimation()
        {
            JackpotAnim.StateMachine.SendEvent(JackpotShowState);
        }
        
        /// <summary>
        /// Declared async void, so callers cannot await it. A cancellation of disposeToken during
        /// the delay is swallowed by the catch below. Pick counts are written before any hint logic
        /// runs.
        /// </summary>
        public async void ShowHighlightAreaAsync(ScratchItemType currentActiveArea, int availablePicks, CancellationToken disposeToken)
        {
            SetPickAmount(currentActiveArea, availablePicks);
            try
            {
                switch (currentActiveArea)
                {
                    case ScratchItemType.Coins:
                        // Shows the coins hint only when it is not already displayed and this
                        // instance has never shown it.
                        if (!ScratchCommunications.IsInState(ShowCoinsCommunicationsState) && !_coinsHintShowed)
                        {
                            ScratchCommunications.StateMachine.SendEvent(ShowCoinsCommunicationsState);
                            _coinsHintShowed = true;
                        }
                        break;
                    case ScratchItemType.Multiplier:
                        if (!ScratchCommunications.IsInState(ShowMultiplierCommunicationsState) &&
                            !_multiplierHintShowed) {
                            // Before switching to the multiplier hint, the coins hint is sent its
                            // show event and then its hide event. The method then waits
                            // ScratchCardConstants.SwitchingCommunicationDelay on FramePulse
                            // before showing the multiplier hint.
                            ScratchCommunications.StateMachine.SendEvent(
                                ShowCoinsCommunicationsState);
                            ScratchCommunications.StateMachine.SendEvent(
                                HideCoinsCommunicationsState);
                            await GameTimer.Wait(
                                ScratchCardConstants.SwitchingCommunicationDelay,
                                FramePulse, disposeToken);
                        // Reached only after the wait returns. If the wait ends with
                        // OperationCanceledException, this line and the flag assignment are
                        // skipped, so a later call repeats the whole sequence.
                        ScratchCommunications.StateMachine.SendEvent(ShowMultiplierCommunicationsState);
                        _multiplierHintShowed = true;
                    }
                        break;
                    default:
                        // Any other area value throws ArgumentOutOfRangeException, which the catch
                        // below does not handle. SetPickAmount has already thrown for such a value
                        // unless availablePicks is 0.
                        throw new ArgumentOutOfRangeException(nameof(currentActiveArea), currentActiveArea, null);
                }
            }
            catch (OperationCanceledException)
            {
            }
        }
        
        public Task HideHighlightAreaAsync(CancellationToken cancellationToken)
        {
            // Hides whichever hint is up: the multiplier hint if its show state is active.
            // Otherwise the coins hide event is posted, even when no hint is visible.
            return ScratchCommunications.IsInState(ShowMultiplierCommunicationsState) ? ScratchCommunications.PostStateMachineEventAsync(HideMultiplierCommunicationState, cancellationToken) : 
                ScratchCommunications.PostStateMachineEventAsync(HideCoinsCommunicationsState, cancellationToken);
        }
        
        private void SetPickAmount(ScratchItemType scratchItemType, int availablePicks)
        {
            // Zero picks leaves both counters and the one/many label untouched, and it also skips
            // the type check below.
            if (availablePicks == 0)
            {
                return;
            }
            switch (scratchItemType)
            {
                case ScratchItemType.Coins:
                {
                    PickAmountCoins.TextRenderer.Text = availablePicks.ToString();
                    break;
                }
                case ScratchItemType.Multiplier:
                {
                    PickAmountMultiplier.TextRenderer.Text = availablePicks.ToString();
                    break;
                }
                default:
                    throw new ArgumentOutOfRangeException(nameof(scratchItemType), scratchItemType, null);
            }

            // For example, 3 picks writes "3" and selects ManyPicksState, while 1 pick selects
            // OnePickState. Negative counts also reach this point and select OnePickState.
            if(availablePicks > 1)
            {
                SquaresTxtStates.StateMachine.SendEvent(ManyPicksState);
            }
            else
            {
                SquaresTxtStates.StateMachine.SendEvent(OnePickState);
            }
        }
        
        public void HideWithAnimation()
        {
            PopupAnim.StateMachine.SendEvent(HideState);
        }
        
        private void SetFormattedCardNumber(int cardNumber)
        {
            // Displays at most the first eight characters. For example, 123456789 becomes
            // "12345678", while 1234 is shown whole.
            string input = cardNumber.ToString();
            CardNumber.TextLineRenderer.Text = input.Length <= 8 ? input :
                input.Substring(0, 8);
        }
        
        /// <summary>
        /// Returns true for every back-navigation request, whatever state the popup is in.
        /// </summary>
        public override bool OnNavigateBack()
        {
            return true;
        }
    }
}
