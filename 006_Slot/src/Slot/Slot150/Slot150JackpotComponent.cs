/*
 * Keeps five progressive jackpot displays in step with the server and runs the quick-hit jackpot
 * win. Each panel item's target is its prize pool plus the current total bet times its multiplier,
 * both parsed from the response's progressive states, and is written to two text nodes per
 * jackpot. At game start, on a changed bet or when a bonus finishes, the displays jump straight to
 * the target, while Run counts them up over a short interval. When Run finds five or more of icon
 * value 9, it holds the awaiter, plays the quick-hit animation, waits, shows the win popup and
 * then reports the combined win.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.InnerTickableJackpot;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Panel.Item;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;
using Slots.Common.Screen;
using BetEvents = TelmeRia.Slot.Events.BetEvents;

namespace TelmeRia.Slot.Slot.Slot150
{
    public class Slot150JackpotPanelItem : JackpotPanelItem
    {
        /// <summary>
        /// Two text nodes per jackpot, filled in Initialize from the plain and the "_top" version
        /// of the same jackpot node; both always receive the same text.
        /// </summary>
        public Monosyne.Scene.V3.BitmapTextNode[] Texts;
    }

    class Slot150JackpotComponent : ListenerSlotComponent, IRunnerComponent, IJackpotComponent,
        Slots.Common.IListener<BetEvents.BetChanged>,
            Slots.Common.IListener<SlotEvents.BonusFinished>
    {
        private const int JackpotItemTextsCount = 2;
        private const int CountingTime = 2000;
        /// <summary>
        /// On a spin, a rise smaller than this is shown at once without counting.
        /// </summary>
        private const double DoNotCountUntil = 100;
        /// <summary>
        /// Caps the counted part of a rise: on a spin, a rise above this counts only its last 1000,
        /// and outside a spin the count starts at most this far below the target.
        /// </summary>
        private const double CountingDelta = 1000;

        /// <summary>
        /// Starts at 0, so the first BetChanged carrying a nonzero total bet always refreshes the
        /// displays.
        /// </summary>
        private long _lastTotalBet;
        private Monosyne.Scene.V3.ContainerNode _jackpotHolder;
        /// <summary>
        /// Item i is the prize that Run pays for i + 5 matching icons.
        /// </summary>
        private Slot150JackpotPanelItem[] _jackpotItems = Enumerable.Range(0, 5).Select(x => new Slot150JackpotPanelItem()).ToArray();
        private ActionActivator _actionActivator;
        private ActionActivator _quickHitActivator;
        private const int QuickHitFeatureWaitingTime = 3000;

        private const int StartJackpotIndex = 4;
        private const string SlotPopupsMiniSlotSceneObject = "slot/popups/mini-slot/scene.object";
        private SlotPopupController _slotPopupController;

        private Slot150QuickHitFeatureAnimator _quickHitFeatureAnimator;
        public override void Initialize()
        {
            _slotPopupController = new SlotPopupController(MachineEnvironment.EventAggregator);
            _actionActivator = new ActionActivator(MachineEnvironment.Game.FramePulse);
            _quickHitActivator = new ActionActivator(MachineEnvironment.Game.FramePulse);
            _jackpotHolder = MachineEnvironment.SlotScene.FindById<Monosyne.Scene.V3.ContainerNode>("jackpot");

            for (var i = 0; i < 5; i++)
            {
                _jackpotItems[i].Texts = new Monosyne.Scene.V3.BitmapTextNode[JackpotItemTextsCount];
                // Item 0 maps to jackpot_4 and item 4 to jackpot_8, each with a "_top" twin that
                // shows the same text.
                var id = string.Format("jackpot_{0}", i + StartJackpotIndex);
                _jackpotItems[i].Texts[0] = _jackpotHolder.FindById(id).FindById<Monosyne.Scene.V3.BitmapTextNode>("JP_txt");
                _jackpotItems[i].Texts[1] = _jackpotHolder.FindById(id + "_top").FindById<Monosyne.Scene.V3.BitmapTextNode>("JP_txt");
            }

            // OnGameStart unsubscribes itself, so the initial parse and snap run only on the first
            // InitGame entry.
            GameStateMachine.InitGame.ParamedEntered += OnGameStart;

            _quickHitFeatureAnimator = new Slot150QuickHitFeatureAnimator((MultiEngineMachineEnvironment)MachineEnvironment, 5, 9);
        }

        protected void OnGameStart(SpinResponse current, SpinResponse previous)
        {
            GameStateMachine.InitGame.ParamedEntered -= OnGameStart;

            ParseProgressiveStates(current);
            // The snap that follows overwrites PrevValue with the target, so the non-spin start
            // value set here is not shown.
            UpdateJackpots(false);
            StartJackpotsAnimations(true);
        }

        public void Handle(SlotEvents.BonusFinished message)
        {
            StartJackpotsAnimations(true);
        }

        public void Handle(BetEvents.BetChanged message)
        {
            if (_lastTotalBet != message.TotalBet)
            {
                UpdateJackpots(false);
                StartJackpotsAnimations(true);
                _lastTotalBet = message.TotalBet;
            }
        }
        private void ParseProgressiveStates(SpinResponse spinResult)
        {
            // A null response, or a states collection that is not a List<ProgressiveState>, leaves
            // every panel item unchanged.
            var progressiveStates = spinResult?.ProgressiveStates as List<ProgressiveState>;
            if (progressiveStates == null)
            {
                return;
            }

            for (var i = 0; i < progressiveStates.Count; i++)
            {
                var state = progressiveStates[i];
                var id = state.id;
                // States whose ids fall outside the five panel items are ignored.
                if (id < 0 || id >= _jackpotItems.Length)
                {
                    continue;
                }

                var jpanel = _jackpotItems[id];
                jpanel.PrizePool = state.coinsPrizePool;

                // Only states with checkpoints update Multiplier and WinAmount; the prize pool is
                // updated regardless.
                if (state.checkpoints != null)
                {
                    // Without a matching checkpoint the multiplier stays 1, and with several the
                    // last one wins. Example: total bet 200, multiplier 50 and pool 1000 give
                    // WinAmount 11000.
                    var multiplier = 1d;

                    for (var j = 0; j < state.checkpoints.Count; j++)
                    {
                        if (state.checkpoints[j].winType == "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE")
                        {
                            multiplier = state.checkpoints[j].ValueAsDouble();
                        }
                    }

                    jpanel.Multiplier = multiplier;
                    jpanel.WinAmount = (long)System.Math.Round(spinResult.GetTotalBet() * multiplier + state.coinsPrizePool);
                }
            }
        }

        private void UpdateJackpots(bool onSpin)
        {
            for (var i = 0; i < 5; i++)
            {
                var jpItem = _jackpotItems[i];

                // Uses the bet manager's current total rather than the response's bet, so a bet
                // change recalculates every target from the stored pools and multipliers.
                var totalBet = MachineEnvironment.BetManager.TotalFeatureValue;
                var multiplier = jpItem.Multiplier;

                var win = jpItem.PrizePool + totalBet * multiplier;
                jpItem.CurValue = win;

                if (onSpin)
                {
                    // Example: with PrevValue 5000, a target of 5050 gives delta 50 and is shown
                    // at once; a target of 8000 gives delta 3000, so counting runs from 7000; a
                    // delta of 500 counts the full rise.
                    var delta = jpItem.CurValue - jpItem.PrevValue;

                    if (delta < DoNotCountUntil)
                    {
                        jpItem.PrevValue = jpItem.CurValue;
                    }
                    else if (delta > CountingDelta)
                    {
                        jpItem.PrevValue = jpItem.CurValue - CountingDelta;
                    }
                }
                else
                {
                    // Outside a spin, the count starts at half the target when the target is at
                    // most 1000 (600 starts at 300), and 1000 below the target otherwise.
                    var prevDelta = jpItem.CurValue > CountingDelta ? CountingDelta : jpItem.CurValue / 2;
                    jpItem.PrevValue = jpItem.CurValue - prevDelta;
                }
            }
        }

        private void StartJackpotsAnimations(bool doNotCount = false, AbstractIntervalAction action = null)
        {
            List<AbstractIntervalAction> actions = null;

            for (var i = 0; i < 5; i++)
            {
                // The loop variable is copied so that each callback writes to its own item.
                var closureI = i;
                // Writing PrevValue on every step means an interrupted count leaves PrevValue at
                // the value last shown, and the next spin's delta is measured from it.
                var updateValue = new System.Action<double>(x =>
                {
                    _jackpotItems[closureI].PrevValue = x;
                    _jackpotItems[closureI].Texts[0].TextRenderer.Text = (System.Math.Round(x)).ToCommaSeparatedString();
                    _jackpotItems[closureI].Texts[1].TextRenderer.Text = (System.Math.Round(x)).ToCommaSeparatedString();
                });

                // Snapping sets the text and PrevValue to the target at once.
                if (doNotCount)
                {
                    updateValue(_jackpotItems[i].CurValue);
                    _jackpotItems[i].CountingAnimation = null;
                }
                else
                {
                    // Counts linearly from PrevValue to CurValue over CountingTime; the action is
                    // also kept on the item as CountingAnimation.
                    var interpolateIntervalAction = new InterpolateIntervalAction<double>().
                        WithParameters(CountingTime, _jackpotItems[i].PrevValue, _jackpotItems[i].CurValue,
                            Monosyne.Utils.MathHelper.LinearInterpolation);
                    interpolateIntervalAction.ValueChange += updateValue;
                    _jackpotItems[i].CountingAnimation = interpolateIntervalAction;

                    actions = actions ?? new List<AbstractIntervalAction>();
                    actions.Add(interpolateIntervalAction);
                }
            }

            // An extra action, if given, runs in parallel with the counting actions.
            if (action != null)
            {
                if (actions != null)
                {
                    actions.Add(action);
                }
                else
                {
                    actions = new List<AbstractIntervalAction> { action };
                }
            }

            // Stopping first lets a new count or snap replace one still running; when every item
            // snapped and no extra action was given, the activator stays stopped.
            _actionActivator.Stop();
            if (actions != null)
            {
                _actionActivator.Action = new ParallelInterval(actions);
                _actionActivator.Start();
            }
        }

        /// <summary>
        /// Reads the response held by the Stop state. Being async void, it reports progress to the
        /// caller only through the awaiter reference it takes for a jackpot.
        /// </summary>
        public async void Run(Awaiter<bool> awaiter)
        {
            var spinResponse = GameStateMachine.Stop.CurrentResponse;
            ParseProgressiveStates(spinResponse);
            UpdateJackpots(true);
            StartJackpotsAnimations(false);

            var totalCount = Slot150Helper.CalculateIconsCount(spinResponse.ViewReels);

            // Without a jackpot the method ends here, with the counting running and the awaiter
            // untouched.
            if (!Slot150Helper.IsJackpotWin(totalCount))
            {
                return;
            }

            // The extra reference holds the awaiter until the popup finishes or the wait is
            // canceled; the release below runs on both paths.
            awaiter.AddRef();
            MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsOpened>();
            _quickHitActivator.Action = _quickHitFeatureAnimator.GetQuickHitFeatureAction(totalCount);

            // Five icons select item 0, six select item 1 and so on; the prize is the WinAmount
            // parsed from this spin's progressive states.
            var winItem = _jackpotItems[totalCount - 5];

            try
            {
                _quickHitActivator.Start();

                await GameTimer
                    .Wait(QuickHitFeatureWaitingTime, cancellationToken: MachineEnvironment.CancellationTokenSource.Token);

                // The popup opens only after the quick-hit animation has had
                // QuickHitFeatureWaitingTime to play.
                await ShowPopup(winItem.WinAmount);
            }
            catch (System.OperationCanceledException)
            {
            }
            finally
            {
                // The panel is reset even when the wait or the popup is canceled.
                _quickHitFeatureAnimator.ResetPanel();
            }

            awaiter.Release();

            // After the popup the displays snap to the recalculated targets.
            UpdateJackpots(false);
            StartJackpotsAnimations(true);

            // The reported win adds the jackpot prize to the spin's own win.
            MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.Win(winItem.WinAmount + spinResponse.WinAmount, 0));

            // For scatter spins no PopupIsClosed is sent here.
            if (!spinResponse.IsScatter)
            {
                MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
            }
        }

        private async Task ShowPopup(long winAmount)
        {
            // The popup is built from the mini-slot popup scene, given the jackpot amount and
            // shown through the popup controller, whose task is awaited.
            var popup = await MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<InnerJackpotPopupWithSkipV3>(SlotPopupsMiniSlotSceneObject);
            
            popup.SetWin(winAmount);
            await _slotPopupController.ShowAsyncV3(popup);
        }

        public override void Deinitialize()
        {
            // Null-conditional calls cover a component deinitialized before Initialize created the
            // activators.
            _actionActivator?.Stop();
            _quickHitActivator?.Stop();
            base.Deinitialize();
        }

        public void UpdateJackpotToMax()
        {
            StartJackpotsAnimations(true);
        }

        public long GetJackpotValue(int index)
        {
            // Returns the displayed target truncated to a whole number, not the parsed WinAmount.
            return (long)_jackpotItems[index].CurValue;
        }

        public void ResetJackpotManually(int index)
        {
        }

        public void SetActive(bool isActive)
        {
            // Posts "on" to the jackpot container when active and "dimmed" otherwise.
            _jackpotHolder.PostStateMachineEvent(isActive ? "on" : "dimmed");
        }
    }
}
