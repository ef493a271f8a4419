/*
 * Drives the bonus mission card of the daily quest page by posting named events to the card,
 * tooltip and ribbon state machines it inherits from the daily mission control. Most Show methods
 * just return the task from PostStateMachineEventAsync, so callers can await one transition before
 * starting the next. When the card's state machine emits "loadNewData", the control raises
 * SetDataForNewMissionEvent so a listener can fill the card with the next mission. The ribbon is
 * animated only while its text line holds text, and the binge tooltip runs an intro, a timed hold
 * and an outro, where a click or disposal can cut the hold short.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Tickables.Animations;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Events.Filters;
using Newtonsoft.Json;
using TaskCompletionSource = Slots.Common.TaskCompletionSource;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.DailyPage
{
    
    public class QuestCenterBonusMissionUiControl : QuestCenterDailyMissionUiControl
    {
        /// Constructor to house the Bonus card.
        public QuestCenterBonusMissionUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// True when the ribbon's text line holds any text; while it is null or empty,
        /// ShowRibbonAsync and HideRibbonAsync return at once without posting anything.
        /// </summary>
        private bool MissionHasSpins => !string.IsNullOrEmpty(_bonusRibbonTxt.TextLineRenderer.Text);


        /// <summary>
        /// Raised each time the card's state machine emits "loadNewData", so the owner can swap in
        /// the new mission's data at that point of the animation.
        /// </summary>
        public event Action SetDataForNewMissionEvent;
        
        protected override void OnInitialize()
        {
            // The base initialization runs before the filter below is added.
            base.OnInitialize();

            // Routes the card state machine's "loadNewData" event to OnIntroNewBonusMission.
            _cardStates.EventFilters.Add(
                new EventFilterByEventName("loadNewData", OnIntroNewBonusMission));
        }
        
        /// <summary>
        /// Handlers are attached directly to the binge card button's Clicked event, so removing one
        /// needs the same delegate instance that was added.
        /// </summary>
        public event Action ShowNoPrimePassBingeTooltipClicked
        {
            add => _bingeCardBtn.Clicked += value;
            remove => _bingeCardBtn.Clicked -= value;
        }

        /// <summary>
        /// Plays the tooltip intro, holds until GameTimer.Wait(1000) finishes or either token is
        /// cancelled, then plays the outro. If the tooltip is already in "introTooltip", the intro
        /// and the hold are skipped and only the outro is posted.
        /// </summary>
        public async Task ShowNoPrimePassBingeTooltipAsync(CancellationToken clickToken, CancellationToken disposeToken)
        {
            var waitClickTcs = new TaskCompletionSource();

            // One linked token lets either a click or a disposal end the hold; it is disposed when
            // the method returns.
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(clickToken, disposeToken);

            if (!_bingeTooltipStates.IsInState("introTooltip"))
            {
                await _bingeTooltipStates.PostStateMachineEventAsync("introTooltip", disposeToken);

                // If either token was cancelled during the intro, the hold is skipped and the
                // outro follows at once.
                if (!cts.Token.IsCancellationRequested)
                {
                    // Cancelling either token completes waitClickTcs, which ends the WhenAny below
                    // early; TrySetResult tolerates being called more than once.
                    using var clickRegistration = cts.Token.Register(() =>
                    {
                        waitClickTcs.TrySetResult();
                    });

                    // Task.WhenAny completes with the first finished task and does not rethrow
                    // from it, so the outro below is reached after a timeout or a cancellation
                    // alike.
                    await Task.WhenAny(GameTimer.Wait(1000, this.FramePulse, disposeToken), waitClickTcs.Task);
                }
            }

            // Posted with disposeToken only, so a click ends the hold but still lets the outro
            // play.
            await _bingeTooltipStates.PostStateMachineEventAsync("outroTooltip", disposeToken);
        }

        private void OnIntroNewBonusMission()
        {
            SetDataForNewMissionEvent?.Invoke();
        }

        /// <summary>
        /// Each override maps one card presentation to one bonus-specific event name on the same
        /// card state machine, and callers may await the returned task.
        /// </summary>
        public override Task ShowStaticCollectAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("staticCollectBonus", disposeToken);
        }

        public override Task ShowStaticActiveAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("staticGoBonus", disposeToken);
        }

        public override Task ShowLockedAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("lockBonus", disposeToken);
        }

        public override Task ShowStaticCollectedAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("staticDoneBonus", disposeToken);
        }

        public override Task ShowCollectAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("collectBonus", disposeToken);
        }

        public override Task ShowUnlockActiveAnimationAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("unlockBonus", disposeToken);
        }

        /// <summary>
        /// The Prime methods post separate events on the same card state machine, so the caller
        /// picks the prime or plain animation by which method it calls.
        /// </summary>
        public Task ShowUnlockActivePrimeAnimationAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("unlockPrimeBonus", disposeToken);
        }

        public override Task ShowCollectedAnimationAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("doneBonus", disposeToken);
        }

        public Task ShowStaticActivePrimeAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("staticGoPrimeBonus", disposeToken);
        }

        public Task ShowCollectPrimeBonusAnimationAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("activateCollectPrimeBonus", disposeToken);
        }

        public Task ShowStaticCollectPrimeAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("staticCollectPrimeBonus", disposeToken);
        }

        public Task ShowCollectPrimeAnimationAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("collectPrimeBonus", disposeToken);
        }

        public Task ShowCollectedPrimeAnimationAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("donePrimeBonus", disposeToken);
        }

        public Task ShowActivateGoPrimeAnimationAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("activateGoPrimeBonus", disposeToken);
        }

        public Task ShowPrepareBonusAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("changeLoopBonus", disposeToken);
        }

        public Task ShowNewBonusAnimationAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("introNewBonus", disposeToken);
        }

        public Task ShowNewBonusPrimeAnimationAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("introNewPrimeBonus", disposeToken);
        }

        public void SetRibbonText(string ribbonText)
        {
            _bonusRibbonTxt.TextRenderer.Text = ribbonText;
        }

        public Task ShowRibbonAsync(CancellationToken disposeToken)
        {
            // Skips posting when already in "showRibbon", so repeated calls don't replay the
            // animation; a completed task is returned in that case.
            if (MissionHasSpins && !_bonusRibbonStates.IsInState("showRibbon"))
            {
                return _bonusRibbonStates.PostStateMachineEventAsync("showRibbon", disposeToken);
            }

            return Task.CompletedTask;
        }

        public Task HideRibbonAsync(CancellationToken disposeToken)
        {
            // Same guard as ShowRibbonAsync, applied to the "hideRibbon" state.
            if (MissionHasSpins && !_bonusRibbonStates.IsInState("hideRibbon"))
            {
                return _bonusRibbonStates.PostStateMachineEventAsync("hideRibbon", disposeToken);
            }

            return Task.CompletedTask;
        }
    }
}
