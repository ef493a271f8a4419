/*
 * Builds one daily-mission card from its scene file and drives the card's look by sending named
 * events to several node state machines. InitializeComponents looks up every node by id, parents
 * before children, and then runs the base setup. The base-class overrides expose those nodes, and
 * the button events are forwarded straight to the buttons' Clicked events. The Show*Async methods
 * post events to _cardStates and return awaitable tasks. The many small wrapper methods send
 * single events without waiting. A filter added in OnInitialize turns the "doneLoopDaily" event
 * into SwapLoopFinished, which callers can await through SwapLoopFinishedAsync.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Monosyne.Events.Filters;
using System.Threading;
using TaskCompletionSource = Slots.Common.TaskCompletionSource;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.DailyPage
{
    /// <summary>
    /// The SceneResource path names the scene object whose nodes InitializeComponents finds by id.
    /// </summary>
    [SceneResource("QuestCenter/DailyPage/missionCard.object")]
    [NotUniquePerMoment(10)]
    public class QuestCenterDailyMissionUiControl : QuestCenterCardUiControlBase
    {
        /// <summary>
        /// These overrides only hand the base class fields that InitializeComponents assigns, so
        /// each returns null until that method has run.
        /// </summary>
        public override ContainerNode IconHolder => _missionIconHolder;

        protected override ProgressBarNode Progressbar => _progressBarMission;

        protected override BitmapTextNode AmountPercent => _amountPercent;
        protected override BitmapTextNode AmountGained => _amountGained;
        protected override BitmapTextNode AmountRequired => _amountRequired;
        public override LinearLayoutGroupNode Rewards => _rewardsLinePrize;
        public override BitmapTextNode BingePointsReward => _bingeAmout;
        public override LinearLayoutGroupNode ToolTipRowHolder => _rowHolder;
        public override BitmapTextNode MoreRewardsButtonText => _rewardAmount;

        /// <summary>
        /// The accessors attach handlers directly to the button's Clicked event. To unsubscribe,
        /// pass the same delegate instance that was added, because this class keeps no list of
        /// handlers.
        /// </summary>
        public override event Action LetsGoButtonClicked
        {
            add { _goBtn.Clicked += value; }
            remove { _goBtn.Clicked -= value; }
        }

        /// <summary>
        /// Like the overridden events, this forwards to the swap button's Clicked. It is declared
        /// only on the daily card, not on the base class.
        /// </summary>
        public event Action SwapButtonClicked
        {
            add { _cardSwapperBtn.Clicked += value; }
            remove { _cardSwapperBtn.Clicked -= value; }
        }
        /// <summary>
        /// This event is private and is raised only by the event filter added in OnInitialize.
        /// Outside code observes it through SwapLoopFinishedAsync.
        /// </summary>
        private event Action SwapLoopFinished;

        public override event Action CollectButtonClicked
        {
            add { _collectBtn.Clicked += value; }
            remove { _collectBtn.Clicked -= value; }
        }

        public override event Action ShowMoreRewardsClicked
        {
            add { _btnMoreReward.Clicked += value; }
            remove { _btnMoreReward.Clicked -= value; }
        }

        public QuestCenterDailyMissionUiControl(BoundsLayoutElementNode rootNode) : base(rootNode) { }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Runs after the base initialization. Whenever _cardStates handles an event named
            // "doneLoopDaily", the filter raises SwapLoopFinished. If nothing is subscribed at
            // that moment, the null-conditional call simply does nothing.
            _cardStates.EventFilters.Add(new EventFilterByEventName("doneLoopDaily", () =>
            {
                SwapLoopFinished?.Invoke();
            }));
        }

        /// <summary>
        /// Subscribe before triggering the swap loop. A C# event keeps no record of past raises, so
        /// a "doneLoopDaily" that fires before the handler is attached is missed. The token goes to
        /// the helper together with matching subscribe and unsubscribe lambdas.
        /// </summary>
        public Task SwapLoopFinishedAsync(CancellationToken token)
        {
            return TaskHelpers.FromEvent(x => { SwapLoopFinished += x; }, x => { SwapLoopFinished -= x; }, token);
        }

        /// <summary>
        /// Each Show*Async method posts one card-state event to _cardStates and returns the posting
        /// task, passing disposeToken through unchanged. The static variants are for setting a
        /// state directly; ShowUnlockActiveAnimationAsync and ShowCollectedAnimationAsync post the
        /// unlock and done events instead.
        /// </summary>
        public override Task ShowStaticCollectAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("staticCollectDaily", disposeToken);
        }
        public override Task ShowStaticActiveAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("staticGoDaily", disposeToken);
        }
        public override Task ShowLockedAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("lockDaily", disposeToken);
        }
        public override Task ShowStaticCollectedAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("staticDoneDaily", disposeToken);
        }
        public override Task ShowCollectAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("collectDaily", disposeToken);
        }
        public override Task ShowUnlockActiveAnimationAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("unlockDaily", disposeToken);
        }
        public override Task ShowCollectedAnimationAsync(CancellationToken disposeToken)
        {
            return _cardStates.PostStateMachineEventAsync("doneDaily", disposeToken);
        }

        public override void ShowDefaultMissionIcon()
        {
            /* Do nothing! */
        }

        public override void HideDefaultMissionIcon()
        {
            /* Do nothing! */
        }

        /// <summary>
        /// Switches the amount group under the progress bar to its "quantity" state.
        /// SetProgressPercent picks "percent", which is the group that holds amountPercent beside
        /// amountGained and amountRequired.
        /// </summary>
        protected override void SetProgressQuantity()
        {
            GroupAmountStates_Quantity();
        }

        protected override void SetProgressPercent()
        {
            GroupAmountStates_Percent();
        }
        public override void HideShowMoreRewardsButton()
        {
            StatesBtnMoreReward_HideBtn();
        }

        /// <summary>
        /// Writes straight to the multiline text node's renderer. No card state is involved, so the
        /// text survives any later state change.
        /// </summary>
        public override void SetToasterMissionText(string missionText)
        {
            _txtMission.TextRenderer.Text = missionText;
        }

        /// <summary>
        /// The swap button is shown and hidden through its state-machine events rather than by a
        /// visibility flag. Handlers on SwapButtonClicked stay attached either way.
        /// </summary>
        public void HideSwapButton()
        {
            SwapperBtnStates_HideBtnSwapper();
        }

        public void ShowSwapButton()
        {
            SwapperBtnStates_ShowBtnSwapper();
        }

        /// <summary>
        /// Shows the reward tooltip for a limited time, or closes it, and always ends by posting
        /// "outroTooltip". clickToken and disposeToken are linked, so either one can end the wait
        /// early. If the tooltip is already in "introTooltip", the method goes straight to the
        /// outro; a second call while the tooltip is open therefore closes it.
        /// </summary>
        public override async Task ShowMoreRewardsTooltipAsync(CancellationToken clickToken, CancellationToken disposeToken)
        {
            TaskCompletionSource tcs = new TaskCompletionSource();
            // The linked source is disposed only after the outro has been posted, so it stays
            // valid for the check and the registration below.
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(clickToken, disposeToken))
            {
                if (!_rewardTooltipStates.IsInState("introTooltip"))
                {
                    // The intro is awaited in full before any timing starts. The 2000 wait below
                    // therefore counts from the end of the intro animation.
                    await _rewardTooltipStates.PostStateMachineEventAsync("introTooltip", disposeToken);
                    // If either token was cancelled during the intro, the wait is skipped and the
                    // outro follows at once.
                    if (!cts.Token.IsCancellationRequested)
                    {
                        // Cancellation of either token completes tcs. Disposing the registration
                        // when the wait ends removes the callback, and the callback would have no
                        // effect then anyway because it uses TrySetResult.
                        using (cts.Token.Register(() => tcs.TrySetResult()))
                        {
                            // WhenAny finishes on whichever comes first. For example, a click that
                            // cancels clickToken 500 into the 2000 wait completes tcs at 500, and
                            // the outro runs then. WhenAny itself does not throw if the timer task
                            // ends cancelled.
                            await Task.WhenAny(GameTimer.Wait(2000, FramePulse, disposeToken), tcs.Task);
                        }
                    }
                }
                // This line is reached on every path, including after cancellation, so the tooltip
                // is never left open by this method.
                await _rewardTooltipStates.PostStateMachineEventAsync("outroTooltip", disposeToken);
            }
        }

        public override void ShowMoreRewardsButton()
        {
            StatesBtnMoreReward_ShowBtn();
        }

        /// <summary>
        /// Shows the icon before the amount. HideBingePointsBadge sends the matching events in the
        /// reverse order.
        /// </summary>
        public override void ShowBingePointsBadge()
        {
            BingeIconStates_ShowIcon();
            BingeAmountStates_ShowAmount();
        }

        public override void HideBingePointsBadge()
        {
            BingeAmountStates_HideAmount();
            BingeIconStates_HideIcon();
        }

        #region NODES

        /// <summary>
        /// The node fields are assigned in InitializeComponents and are protected so that
        /// subclasses can reach the same nodes.
        /// </summary>
        protected ControlNode _cardStates;
        protected ControlNode _rewardTooltipStates;
        protected ControlNode _bingeTooltipStates;
        protected ButtonNode _collectBtn;
        protected ControlNode _lockAnimStates;
        protected ButtonNode _lockBtn;
        protected ControlNode _bingeIconStates;
        protected ControlNode _bingeAmountStates;
        protected ButtonNode _bingeCardBtn;
        protected ControlNode _bonusRibbonStates;
        protected LinearLayoutGroupNode _rewardsLinePrize;
        protected ControlNode _statesBtnMoreReward;
        protected ProgressBarNode _progressBarMission;
        protected MultilineBitmapTextNode _txtMission;
        protected ControlNode _swapperBtnStates;
        protected RenderStatesNode _missionIconHolder;
        protected ButtonNode _goBtn;
        protected LinearLayoutGroupNode _rowHolder;
        protected BitmapTextNode _bingeAmout;
        protected BitmapTextNode _bonusRibbonTxt;
        protected ButtonNode _btnMoreReward;
        protected ControlNode _groupAmountStates;
        protected ButtonNode _cardSwapperBtn;
        protected BitmapTextNode _rewardAmount;
        protected BitmapTextNode _amountRequired;
        protected BitmapTextNode _amountGained;
        protected BitmapTextNode _amountPercent;
        /// <summary>
        /// These constants repeat the event strings used by the methods in this class. The methods
        /// pass string literals, so renaming a state means changing both the constant and the
        /// literal.
        /// </summary>
        public static class States
        {
            public const string LockDaily = "lockDaily";
            public const string UnlockDaily = "unlockDaily";
            public const string StaticGoDaily = "staticGoDaily";
            public const string CollectDaily = "collectDaily";
            public const string StaticCollectDaily = "staticCollectDaily";
            public const string DoneDaily = "doneDaily";
            public const string StaticDoneDaily = "staticDoneDaily";
            public const string SwapDaily = "swapDaily";
            public const string SwapLoopDaily = "swapLoopDaily";
            public const string SwapIntroDaily = "swapIntroDaily";
            public const string LockBonus = "lockBonus";
            public const string UnlockPrimeBonus = "unlockPrimeBonus";
            public const string UnlockBonus = "unlockBonus";
            public const string StaticGoPrimeBonus = "staticGoPrimeBonus";
            public const string ActivateGoPrimeBonus = "activateGoPrimeBonus";
            public const string StaticGoBonus = "staticGoBonus";
            public const string CollectPrimeBonus = "collectPrimeBonus";
            public const string CollectBonus = "collectBonus";
            public const string StaticCollectPrimeBonus = "staticCollectPrimeBonus";
            public const string ActivateCollectPrimeBonus = "activateCollectPrimeBonus";
            public const string StaticCollectBonus = "staticCollectBonus";
            public const string DoneBonus = "doneBonus";
            public const string DonePrimeBonus = "donePrimeBonus";
            public const string StaticDoneBonus = "staticDoneBonus";
            public const string ChangeLoopBonus = "changeLoopBonus";
            public const string IntroNewPrimeBonus = "introNewPrimeBonus";
            public const string IntroNewBonus = "introNewBonus";
            public const string Up = "up";
            public const string StaticLock = "staticLock";
            public const string AnimLock = "animLock";
            public const string HideIcon = "hideIcon";
            public const string ShowIcon = "showIcon";
            public const string HideAmount = "hideAmount";
            public const string ShowAmount = "showAmount";
            public const string HideRibbon = "hideRibbon";
            public const string ShowRibbon = "showRibbon";
            public const string ShowBtn = "showBtn";
            public const string HideBtn = "hideBtn";
            public const string Quantity = "quantity";
            public const string Percent = "percent";
            public const string ShowBtnSwapper = "showBtnSwapper";
            public const string HideBtnSwapper = "hideBtnSwapper";
            public const string HideTooltip = "hideTooltip";
            public const string IntroTooltip = "introTooltip";
            public const string OutroTooltip = "outroTooltip";
        }

        /// <summary>
        /// The CardStates_* wrappers call SendEvent directly and return nothing to await, unlike
        /// the Show*Async methods that post to the same _cardStates machine. They include the bonus
        /// and swap events that have no async counterpart here.
        /// </summary>
        public void CardStates_LockDaily()
        {
            _cardStates.StateMachine.SendEvent("lockDaily");
        }
        public void CardStates_UnlockDaily()
        {
            _cardStates.StateMachine.SendEvent("unlockDaily");
        }
        public void CardStates_StaticGoDaily()
        {
            _cardStates.StateMachine.SendEvent("staticGoDaily");
        }
        public void CardStates_CollectDaily()
        {
            _cardStates.StateMachine.SendEvent("collectDaily");
        }
        public void CardStates_StaticCollectDaily()
        {
            _cardStates.StateMachine.SendEvent("staticCollectDaily");
        }
        public void CardStates_DoneDaily()
        {
            _cardStates.StateMachine.SendEvent("doneDaily");
        }
        public void CardStates_StaticDoneDaily()
        {
            _cardStates.StateMachine.SendEvent("staticDoneDaily");
        }
        public void CardStates_SwapDaily()
        {
            _cardStates.StateMachine.SendEvent("swapDaily");
        }
        public void CardStates_SwapLoopDaily()
        {
            _cardStates.StateMachine.SendEvent("swapLoopDaily");
        }
        public void CardStates_SwapIntroDaily()
        {
            _cardStates.StateMachine.SendEvent("swapIntroDaily");
        }
        public void CardStates_LockBonus()
        {
            _cardStates.StateMachine.SendEvent("lockBonus");
        }
        public void CardStates_UnlockPrimeBonus()
        {
            _cardStates.StateMachine.SendEvent("unlockPrimeBonus");
        }
        public void CardStates_UnlockBonus()
        {
            _cardStates.StateMachine.SendEvent("unlockBonus");
        }
        public void CardStates_StaticGoPrimeBonus()
        {
            _cardStates.StateMachine.SendEvent("staticGoPrimeBonus");
        }
        public void CardStates_ActivateGoPrimeBonus()
        {
            _cardStates.StateMachine.SendEvent("activateGoPrimeBonus");
        }
        public void CardStates_StaticGoBonus()
        {
            _cardStates.StateMachine.SendEvent("staticGoBonus");
        }
        public void CardStates_CollectPrimeBonus()
        {
            _cardStates.StateMachine.SendEvent("collectPrimeBonus");
        }
        public void CardStates_CollectBonus()
        {
            _cardStates.StateMachine.SendEvent("collectBonus");
        }
        public void CardStates_StaticCollectPrimeBonus()
        {
            _cardStates.StateMachine.SendEvent("staticCollectPrimeBonus");
        }
        public void CardStates_ActivateCollectPrimeBonus()
        {
            _cardStates.StateMachine.SendEvent("activateCollectPrimeBonus");
        }
        public void CardStates_StaticCollectBonus()
        {
            _cardStates.StateMachine.SendEvent("staticCollectBonus");
        }
        public void CardStates_DoneBonus()
        {
            _cardStates.StateMachine.SendEvent("doneBonus");
        }
        public void CardStates_DonePrimeBonus()
        {
            _cardStates.StateMachine.SendEvent("donePrimeBonus");
        }
        public void CardStates_StaticDoneBonus()
        {
            _cardStates.StateMachine.SendEvent("staticDoneBonus");
        }
        public void CardStates_ChangeLoopBonus()
        {
            _cardStates.StateMachine.SendEvent("changeLoopBonus");
        }
        public void CardStates_IntroNewPrimeBonus()
        {
            _cardStates.StateMachine.SendEvent("introNewPrimeBonus");
        }
        public void CardStates_IntroNewBonus()
        {
            _cardStates.StateMachine.SendEvent("introNewBonus");
        }

        /// <summary>
        /// The *_Up methods send "up" to a button's own state machine. This sets the button's
        /// visual state and does not raise its Clicked event.
        /// </summary>
        public void CollectBtn_Up()
        {
            _collectBtn.StateMachine.SendEvent("up");
        }

        public void LockAnimStates_StaticLock()
        {
            _lockAnimStates.StateMachine.SendEvent("staticLock");
        }
        public void LockAnimStates_AnimLock()
        {
            _lockAnimStates.StateMachine.SendEvent("animLock");
        }

        public void LockBtn_Up()
        {
            _lockBtn.StateMachine.SendEvent("up");
        }

        public void BingeIconStates_HideIcon()
        {
            _bingeIconStates.StateMachine.SendEvent("hideIcon");
        }
        public void BingeIconStates_ShowIcon()
        {
            _bingeIconStates.StateMachine.SendEvent("showIcon");
        }

        public void BingeAmountStates_HideAmount()
        {
            _bingeAmountStates.StateMachine.SendEvent("hideAmount");
        }
        public void BingeAmountStates_ShowAmount()
        {
            _bingeAmountStates.StateMachine.SendEvent("showAmount");
        }

        public void BingeCardBtn_Up()
        {
            _bingeCardBtn.StateMachine.SendEvent("up");
        }

        public void BonusRibbonStates_HideRibbon()
        {
            _bonusRibbonStates.StateMachine.SendEvent("hideRibbon");
        }
        public void BonusRibbonStates_ShowRibbon()
        {
            _bonusRibbonStates.StateMachine.SendEvent("showRibbon");
        }

        /// <summary>
        /// HideShowMoreRewardsButton and ShowMoreRewardsButton go through these two wrappers.
        /// Handlers on ShowMoreRewardsClicked remain attached to _btnMoreReward while it is hidden.
        /// </summary>
        public void StatesBtnMoreReward_ShowBtn()
        {
            _statesBtnMoreReward.StateMachine.SendEvent("showBtn");
        }
        public void StatesBtnMoreReward_HideBtn()
        {
            _statesBtnMoreReward.StateMachine.SendEvent("hideBtn");
        }

        public void BtnMoreReward_Up()
        {
            _btnMoreReward.StateMachine.SendEvent("up");
        }

        public void GroupAmountStates_Quantity()
        {
            _groupAmountStates.StateMachine.SendEvent("quantity");
        }
        public void GroupAmountStates_Percent()
        {
            _groupAmountStates.StateMachine.SendEvent("percent");
        }

        public void SwapperBtnStates_ShowBtnSwapper()
        {
            _swapperBtnStates.StateMachine.SendEvent("showBtnSwapper");
        }
        public void SwapperBtnStates_HideBtnSwapper()
        {
            _swapperBtnStates.StateMachine.SendEvent("hideBtnSwapper");
        }

        public void CardSwapperBtn_Up()
        {
            _cardSwapperBtn.StateMachine.SendEvent("up");
        }

        public void GoBtn_Up()
        {
            _goBtn.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// These reward-tooltip wrappers send events without waiting. They also skip the timing and
        /// cancellation handling that ShowMoreRewardsTooltipAsync adds.
        /// </summary>
        public void RewardTooltipStates_HideTooltip()
        {
            _rewardTooltipStates.StateMachine.SendEvent("hideTooltip");
        }
        public void RewardTooltipStates_IntroTooltip()
        {
            _rewardTooltipStates.StateMachine.SendEvent("introTooltip");
        }
        public void RewardTooltipStates_OutroTooltip()
        {
            _rewardTooltipStates.StateMachine.SendEvent("outroTooltip");
        }

        /// <summary>
        /// The binge tooltip has no async method in this class, so these wrappers are the only way
        /// this class drives it.
        /// </summary>
        public void BingeTooltipStates_HideTooltip()
        {
            _bingeTooltipStates.StateMachine.SendEvent("hideTooltip");
        }
        public void BingeTooltipStates_IntroTooltip()
        {
            _bingeTooltipStates.StateMachine.SendEvent("introTooltip");
        }
        public void BingeTooltipStates_OutroTooltip()
        {
            _bingeTooltipStates.StateMachine.SendEvent("outroTooltip");
        }

        /// <summary>
        /// Lookups run parents first: each child is searched under a node found earlier. For
        /// example, _amountPercent is found under _groupAmountStates, which is under
        /// _progressBarMission, which is under _cardStates. Reordering these lines would search a
        /// null parent. _rowHolder sits under the reward tooltip, not the card.
        /// </summary>
        protected override void InitializeComponents()
        {
            _cardStates = _sceneObject.FindById<ControlNode>("cardStates");
            _rewardTooltipStates = _sceneObject.FindById<ControlNode>("rewardTooltipStates");
            _bingeTooltipStates = _sceneObject.FindById<ControlNode>("bingeTooltipStates");
            _collectBtn = _cardStates.FindById<ButtonNode>("collectBtn");
            _lockAnimStates = _cardStates.FindById<ControlNode>("lockAnimStates");
            _lockBtn = _cardStates.FindById<ButtonNode>("lockBtn");
            _bingeIconStates = _cardStates.FindById<ControlNode>("bingeIconStates");
            _bingeAmountStates = _cardStates.FindById<ControlNode>("bingeAmountStates");
            _bingeCardBtn = _cardStates.FindById<ButtonNode>("bingeCardBtn");
            _bonusRibbonStates = _cardStates.FindById<ControlNode>("bonusRibbonStates");
            _rewardsLinePrize = _cardStates.FindById<LinearLayoutGroupNode>("rewardsLinePrize");
            _statesBtnMoreReward = _cardStates.FindById<ControlNode>("statesBtnMoreReward");
            _progressBarMission = _cardStates.FindById<ProgressBarNode>("progressBarMission");
            _txtMission = _cardStates.FindById<MultilineBitmapTextNode>("txtMission");
            _swapperBtnStates = _cardStates.FindById<ControlNode>("swapperBtnStates");
            _missionIconHolder = _cardStates.FindById<RenderStatesNode>("missionIconHolder");
            _goBtn = _cardStates.FindById<ButtonNode>("goBtn");
            _rowHolder = _rewardTooltipStates.FindById<LinearLayoutGroupNode>("rowHolder");
            _bingeAmout = _bingeAmountStates.FindById<BitmapTextNode>("bingeAmout");
            _bonusRibbonTxt = _bonusRibbonStates.FindById<BitmapTextNode>("bonusRibbonTxt");
            _btnMoreReward = _statesBtnMoreReward.FindById<ButtonNode>("btnMoreReward");
            _groupAmountStates = _progressBarMission.FindById<ControlNode>("groupAmountStates");
            _cardSwapperBtn = _swapperBtnStates.FindById<ButtonNode>("cardSwapperBtn");
            _rewardAmount = _btnMoreReward.FindById<BitmapTextNode>("rewardAmount");
            _amountRequired = _groupAmountStates.FindById<BitmapTextNode>("amountRequired");
            _amountGained = _groupAmountStates.FindById<BitmapTextNode>("amountGained");
            _amountPercent = _groupAmountStates.FindById<BitmapTextNode>("amountPercent");

            // The base setup runs only after every field is set, so any use it makes of the
            // overridden node properties sees real nodes.
            base.InitializeComponents();
        }
        #endregion
    }
}
