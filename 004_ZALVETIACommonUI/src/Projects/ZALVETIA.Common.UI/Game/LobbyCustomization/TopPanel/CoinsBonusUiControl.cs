/*
 * Drives a coin-bonus toaster panel by sending named events to state machines on scene nodes and
 * writing text into its labels. InitializeComponents resolves every node field by id under the
 * scene object, and the other members use those fields. OnInitialize hooks a filter on the coin
 * node that completes the pending flying-coins task, so that method and the filter share the
 * _flyingCoinsAnimationTCS field. Public setters switch the toaster, ribbon, dots and collecting
 * states. The async methods await a state transition, a timer or that task, and each also observes
 * the caller's cancellation token.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using System;
using System.Threading;
using System.Threading.Tasks;
using TaskCompletionSource = Slots.Common.TaskCompletionSource;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.TopPanel
{
    /// <summary>
    /// Binds the control to a scene object resource; the ids looked up in InitializeComponents name
    /// nodes inside that object.
    /// </summary>
    [SceneResource("LobbyCustomization/Top/coinsBonus.object", AsyncStates.Loaded)]
    public class CoinsBonusUiControl : UiControl
    {
        /// <summary>
        /// Adding or removing a handler forwards it to both buttons, so one handler runs for
        /// either. Removal only works with the same delegate instance. The accessors dereference
        /// the button fields, which stay null until InitializeComponents has assigned them.
        /// </summary>
        public event Action CollectClicked
        {
            add
            {
                _autoCollectButton.Clicked += value;
                _collectButton.Clicked += value;
            }
            remove
            {
                _autoCollectButton.Clicked -= value;
                _collectButton.Clicked -= value;
            }
        }

        /// <summary>
        /// Event names sent to the node state machines, also checked with IsInState. One name can
        /// serve several machines: Empty goes to both the ribbon and the badge.
        /// </summary>
        public static class States
        {
            public const string EmptyToaster = "emptyToaster";
            public const string ShowToaster = "showToaster";
            public const string HideToaster = "hideToaster";

            public const string Collect = "collect";
            public const string AutoCollect = "autoCollect";
            public const string TimerZone = "timerZone";
            public const string Loading = "loading";
            public const string AutoCollectSummary = "autoCollectSummary";

            public const string Up = "up";

            public const string HideCollecting = "hideCollecting";
            public const string ShowCollecting = "showCollecting";

            public const string Step0 = "step0";
            public const string Step1 = "step1";
            public const string Step2 = "step2";
            public const string Step3 = "step3";
            public const string Step4 = "step4";
            public const string Step5 = "step5";

            public const string On = "on";
            public const string Off = "off";

            public const string ShowCoins = "showCoins";
            public const string ShowCoinsAnimation = "showCoinsAnimation";

            public const string EmptyRibbon = "emptyRibbon";
            public const string ShowRibbon = "showRibbon";
            public const string HideRibbon = "hideRibbon";

            public const string ShowBtn = "showBtn";
            public const string HideBtn = "hideBtn";

            public const string Empty = "empty";
            public const string HyperPower = "hyperPower";
            public const string ExpressBonus = "expressBonus";
            public const string MegaBonus = "megaBonus";
            public const string ExpressHyper = "expressHyper";
            public const string MegaHyper = "megaHyper";

            public const string ShowBadge = "showBadge";
        }

        /// <summary>
        /// Holds the same strings as States.Step0 to Step5, indexed by progress step. Its length of
        /// 6 bounds both the wrap-around in PlayProgressBarAnimationAsync and the clamp in
        /// GetProgressState.
        /// </summary>
        private static readonly string[] ProgressStepStates =
        {
            "step0",
            "step1",
            "step2",
            "step3",
            "step4",
            "step5",
        };

        /// <summary>
        /// Pause before the progress transition is posted; AfterProgressDelay is the pause after it
        /// completes.
        /// </summary>
        private static readonly TimeSpan BeforeProgressDelay = TimeSpan.FromSeconds(1);
        private static readonly TimeSpan AfterProgressDelay = TimeSpan.FromSeconds(2);

        /// <summary>
        /// Replaced by every PlayFlyingCoinsAnimationAsync call and completed by the
        /// coinAnimationFinished filter. Only the most recently created source is reachable from
        /// that filter.
        /// </summary>
        private TaskCompletionSource _flyingCoinsAnimationTCS;

        #region widgets

        /// <summary>
        /// Root of the toaster hierarchy; all the other nodes are looked up beneath it, directly or
        /// through its children.
        /// </summary>
        protected ControlNode _toasterAnimStates;

        protected ControlNode _toasterStates;
        protected ControlNode _coinStates;
        protected ControlNode _autoCollectRibbonStates;
        protected ControlNode _coinsBonusButton;
        protected ControlNode _bonusBadge;

        protected ButtonNode _collectButton;
        protected ControlNode _collectingStates;
        protected ButtonNode _autoCollectButton;
        protected ControlNode _progress;
        protected ControlNode _dotsStates;
        protected BitmapTextNode _hours;
        protected BitmapTextNode _minutes;
        protected BitmapTextNode _seconds;
        protected BitmapTextNode _amountTxt;
        protected MultilineBitmapTextNode _autoCollectSummaryTxt;

        protected ControlNode _ribbonStates;

        protected ButtonNode _collectingButton;

        #endregion

        public CoinsBonusUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The null-conditional guards the case where the finish event arrives before any
            // flying-coins animation has been requested. TrySetResult tolerates a source that is
            // already completed.
            _coinStates.EventFilters.Add(
                new EventFilterByEventName("coinAnimationFinished", () =>
                {
                    _flyingCoinsAnimationTCS?.TrySetResult();
                }));
        }

        public Task PlayFlyingCoinsAnimationAsync(CancellationToken token)
        {
            // Created before the event is sent, so a finish event raised during SendEvent already
            // has a source to complete.
            _flyingCoinsAnimationTCS = new TaskCompletionSource();
            CoinStates_ShowCoinsAnimation();

            // The returned task finishes when the coin node reports coinAnimationFinished, or it
            // observes the token.
            return _flyingCoinsAnimationTCS.Task.WithCancellation(token);
        }

        /// <summary>
        /// Returns true after animating the bar from the previous step to value, and false after
        /// jumping straight to value. The animated path runs only while the toaster is shown and in
        /// the timer zone.
        /// </summary>
        public async Task<bool> PlayProgressBarAnimationAsync(int value, int steps, CancellationToken token)
        {
            if (_toasterAnimStates.IsInState(States.ShowToaster) && _toasterStates.IsInState(States.TimerZone))
            {
                // Computes the starting step as value minus steps, with steps of at least 1. The
                // double modulo keeps the index in 0..5 because C# % can return a negative result.
                // Example: value 3, steps 1 gives (2 % 6 + 6) % 6 = 2, so the bar starts at step2.
                // Value 0, steps 2 gives (-2 % 6 + 6) % 6 = 4, so it starts at step4.
                int item = ((value - Math.Max(steps, 1)) % ProgressStepStates.Length + ProgressStepStates.Length) % ProgressStepStates.Length;

                // Set synchronously so the bar shows the starting step during the first delay.
                _progress.StateMachine.SendEvent(GetProgressState(item));

                await GameTimer.Wait(BeforeProgressDelay, cancellationToken: token);

                // Awaits the transition to the target step; GetProgressState clamps value, so 9
                // animates to step5.
                await _progress.PostStateMachineEventAsync(GetProgressState(value), token).WithCancellation(token);

                await GameTimer.Wait(AfterProgressDelay, cancellationToken: token);

                return true;
            }

            // Outside the animated case the step is set at once and no delays run.
            _progress.StateMachine.SendEvent(GetProgressState(value));

            return false;
        }

        public void SetCoinsAmount(long coins)
        {
            _amountTxt.TextRenderer.Text = coins.ToShortenedString(4);
        }

        public void SetTimer(TimeSpan time, bool showDots)
        {
            if (showDots)
            {
                DotsStates_On();
            }
            else
            {
                DotsStates_Off();
            }

            // TimeSpan.Hours is only the hours component (0 to 23), so whole days are dropped: 1
            // day 2 hours shows "02". D2 pads single digits, as in 5 showing "05".
            _hours.TextRenderer.Text = time.Hours.ToString("D2");
            _minutes.TextRenderer.Text = time.Minutes.ToString("D2");
            _seconds.TextRenderer.Text = time.Seconds.ToString("D2");
        }

        public void SetBonusState(string state)
        {
            // The string is sent unchanged; the matching names are the ribbon ones in States, such
            // as HyperPower or MegaBonus.
            _ribbonStates.StateMachine.SendEvent(state);
        }

        public void TryShow()
        {
            // Only shows from the empty state; when the toaster is showing or hiding, the call
            // does nothing.
            if (_toasterAnimStates.IsInState(States.EmptyToaster))
            {
                ToasterAnimStates_ShowToaster();
            }
        }

        public Task TryHideAsync(CancellationToken token)
        {
            // Completes immediately when the toaster is not showing; otherwise it waits for the
            // hide transition.
            if (_toasterAnimStates.IsInState(States.ShowToaster))
            {
                return _toasterAnimStates.PostStateMachineEventAsync(States.HideToaster, token).WithCancellation(token);
            }

            return Task.CompletedTask;
        }

        public void SetAutoCollectState()
        {
            // Switches the toaster content first, then hides the auto-collect ribbon if it is
            // showing; SetCollectState follows the same order.
            ToasterStates_AutoCollect();
            TryHideAutoCollectRibbon();
        }

        public void SetCollectState()
        {
            ToasterStates_Collect();
            TryHideAutoCollectRibbon();
        }

        public void SetTimerState(bool isAutoCollectEnabled)
        {
            ToasterStates_TimerZone();

            // A false flag leaves the ribbon in whatever state it already has; it is not hidden
            // here.
            if (isAutoCollectEnabled)
            {
                AutoCollectRibbonStates_ShowRibbon();
            }
        }

        public void SetAutoCollectSummaryState(long coinsAmount, int collectCounts = 0)
        {
            // Both message forms share this shortened amount, formatted with ceiling rounding.
            string coinsToString = coinsAmount.ToShortenedString(4, 1, roundingMode: TypeExtensions.RoundingMode.Ceiling);
            // Counts of 0 or 1 use the single-bonus sentence; only counts above 1 use the plural
            // one.
            if (collectCounts > 1)
            {
                _autoCollectSummaryTxt.TextRenderer.Text = $"  You've amassed {collectCounts} Coin Bonuses of {coinsToString}";
            }
            else
            {
                _autoCollectSummaryTxt.TextRenderer.Text = $"Your {coinsToString} Coin Bonus was Auto-Collected";
            }

            // The text is written before the state switch, so the summary appears with its new
            // message.
            ToasterStates_AutoCollectSummary();
        }

        public void ShowCollecting()
        {
            CollectingStates_ShowCollecting();
        }

        public void HideCollecting()
        {
            CollectingStates_HideCollecting();
        }

        public bool IsShown()
        {
            return _toasterAnimStates.IsInState(States.ShowToaster);
        }

        /// <summary>
        /// Treats a touch pair as a click on either collect button. ShowCollecting and
        /// HideCollecting only toggle the collecting overlay.
        /// </summary>
        public bool IsCollectButtonClicked(Touch down, Touch up)
        {
            return IsButtonClicked(_collectButton, down, up) ||
                IsButtonClicked(_autoCollectButton, down, up);
        }

        private bool IsButtonClicked(ButtonNode buttonNode, Touch down, Touch up)
        {
            // A hidden button never counts as clicked, and both the down and the up location must
            // fall inside the button.
            return buttonNode.Visible && buttonNode.IsInPoint(down.Location) && buttonNode.IsInPoint(up.Location);
        }

        /// <summary>
        /// Clamps instead of wrapping: -1 maps to step0 and 7 maps to step5.
        /// </summary>
        private string GetProgressState(int value) => ProgressStepStates[MathHelper.Clamp(value, 0, ProgressStepStates.Length - 1)];

        private void TryHideAutoCollectRibbon()
        {
            // Sends HideRibbon only when the ribbon is shown, so an empty or hiding ribbon does
            // not receive it.
            if (_autoCollectRibbonStates.IsInState(States.ShowRibbon))
            {
                AutoCollectRibbonStates_HideRibbon();
            }
        }

        #region  State machines

        /// <summary>
        /// Each method in this region sends one event with no state check, unlike TryShow,
        /// TryHideAsync and TryHideAutoCollectRibbon.
        /// </summary>
        public void ToasterAnimStates_EmptyToaster()
        {
            _toasterAnimStates.StateMachine.SendEvent(States.EmptyToaster);
        }

        public void ToasterAnimStates_ShowToaster()
        {
            _toasterAnimStates.StateMachine.SendEvent(States.ShowToaster);
        }

        public void ToasterAnimStates_HideToaster()
        {
            _toasterAnimStates.StateMachine.SendEvent(States.HideToaster);
        }

        public void ToasterStates_Collect()
        {
            _toasterStates.StateMachine.SendEvent(States.Collect);
        }

        public void ToasterStates_AutoCollect()
        {
            _toasterStates.StateMachine.SendEvent(States.AutoCollect);
        }

        public void ToasterStates_TimerZone()
        {
            _toasterStates.StateMachine.SendEvent(States.TimerZone);
        }

        public void ToasterStates_Loading()
        {
            _toasterStates.StateMachine.SendEvent(States.Loading);
        }

        public void ToasterStates_AutoCollectSummary()
        {
            _toasterStates.StateMachine.SendEvent(States.AutoCollectSummary);
        }

        public void CollectButton_Up()
        {
            _collectButton.StateMachine.SendEvent(States.Up);
        }

        public void CollectingStates_HideCollecting()
        {
            _collectingStates.StateMachine.SendEvent(States.HideCollecting);
        }

        public void CollectingStates_ShowCollecting()
        {
            _collectingStates.StateMachine.SendEvent(States.ShowCollecting);
        }

        public void CollectingButton_Up()
        {
            _collectingButton.StateMachine.SendEvent(States.Up);
        }

        public void AutoCollectButton_Up()
        {
            _autoCollectButton.StateMachine.SendEvent(States.Up);
        }

        public void Progress_Step0()
        {
            _progress.StateMachine.SendEvent(States.Step0);
        }

        public void Progress_Step1()
        {
            _progress.StateMachine.SendEvent(States.Step1);
        }

        public void Progress_Step2()
        {
            _progress.StateMachine.SendEvent(States.Step2);
        }

        public void Progress_Step3()
        {
            _progress.StateMachine.SendEvent(States.Step3);
        }

        public void Progress_Step4()
        {
            _progress.StateMachine.SendEvent(States.Step4);
        }

        public void Progress_Step5()
        {
            _progress.StateMachine.SendEvent(States.Step5);
        }

        public void DotsStates_On()
        {
            _dotsStates.StateMachine.SendEvent(States.On);
        }

        public void DotsStates_Off()
        {
            _dotsStates.StateMachine.SendEvent(States.Off);
        }

        public void CoinStates_ShowCoins()
        {
            _coinStates.StateMachine.SendEvent(States.ShowCoins);
        }

        public void CoinStates_ShowCoinsAnimation()
        {
            _coinStates.StateMachine.SendEvent(States.ShowCoinsAnimation);
        }

        public void AutoCollectRibbonStates_EmptyRibbon()
        {
            _autoCollectRibbonStates.StateMachine.SendEvent(States.EmptyRibbon);
        }

        public void AutoCollectRibbonStates_ShowRibbon()
        {
            _autoCollectRibbonStates.StateMachine.SendEvent(States.ShowRibbon);
        }

        public void AutoCollectRibbonStates_HideRibbon()
        {
            _autoCollectRibbonStates.StateMachine.SendEvent(States.HideRibbon);
        }

        public void CoinsBonusButton_ShowBtn()
        {
            _coinsBonusButton.StateMachine.SendEvent(States.ShowBtn);
        }

        public void CoinsBonusButton_HideBtn()
        {
            _coinsBonusButton.StateMachine.SendEvent(States.HideBtn);
        }

        public void RibbonStates_Empty()
        {
            _ribbonStates.StateMachine.SendEvent(States.Empty);
        }

        public void RibbonStates_HyperPower()
        {
            _ribbonStates.StateMachine.SendEvent(States.HyperPower);
        }

        public void RibbonStates_ExpressBonus()
        {
            _ribbonStates.StateMachine.SendEvent(States.ExpressBonus);
        }

        public void RibbonStates_MegaBonus()
        {
            _ribbonStates.StateMachine.SendEvent(States.MegaBonus);
        }

        public void RibbonStates_ExpressHyper()
        {
            _ribbonStates.StateMachine.SendEvent(States.ExpressHyper);
        }

        public void RibbonStates_MegaHyper()
        {
            _ribbonStates.StateMachine.SendEvent(States.MegaHyper);
        }

        public void BonusBadge_Empty()
        {
            _bonusBadge.StateMachine.SendEvent(States.Empty);
        }

        public void BonusBadge_ShowBadge()
        {
            _bonusBadge.StateMachine.SendEvent(States.ShowBadge);
        }

        /// <summary>
        /// The lookups must run in this order: toasterStates, coinsBonusButton and collectingStates
        /// are assigned before their own children are searched. ribbonStates lives under
        /// coinsBonusButton and collectingButton under collectingStates. The base implementation
        /// runs after all fields are assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            _toasterAnimStates = _sceneObject.FindById<ControlNode>("toasterAnimStates");
            _toasterStates = _toasterAnimStates.FindById<ControlNode>("toasterStates");
            _coinStates = _toasterAnimStates.FindById<ControlNode>("coinStates");
            _autoCollectRibbonStates = _toasterAnimStates.FindById<ControlNode>("autoCollectRibbonStates");
            _coinsBonusButton = _toasterAnimStates.FindById<ControlNode>("coinsBonusButton");
            _bonusBadge = _toasterAnimStates.FindById<ControlNode>("bonusBadge");
            _collectButton = _toasterStates.FindById<ButtonNode>("collectButton");
            _collectingStates = _toasterStates.FindById<ControlNode>("collectingStates");
            _autoCollectButton = _toasterStates.FindById<ButtonNode>("autoCollectButton");
            _progress = _toasterStates.FindById<ControlNode>("progress");
            _dotsStates = _toasterStates.FindById<ControlNode>("dotsStates");
            _hours = _toasterStates.FindById<BitmapTextNode>("hours");
            _minutes = _toasterStates.FindById<BitmapTextNode>("minutes");
            _seconds = _toasterStates.FindById<BitmapTextNode>("seconds");
            _amountTxt = _toasterStates.FindById<BitmapTextNode>("amountTxt");
            _autoCollectSummaryTxt = _toasterStates.FindById<MultilineBitmapTextNode>("autoCollectSummaryTxt");
            _ribbonStates = _coinsBonusButton.FindById<ControlNode>("ribbonStates");
            _collectingButton = _collectingStates.FindById<ButtonNode>("collectingButton");

            base.InitializeComponents();
        }

        #endregion
    }
}
