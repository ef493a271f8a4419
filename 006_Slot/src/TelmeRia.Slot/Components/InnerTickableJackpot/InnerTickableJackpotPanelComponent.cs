/*
 * Shows one jackpot per given name on the "jackpot" panel, indexed by progressive id in the order
 * of the names. Progressive states from a response set each jackpot's prize pool and total bet
 * multiplier, and UpdateJackpots turns them into a current value and a starting point.
 * StartJackpotsAnimations then either shows the values at once or counts up to them in parallel.
 * Game start and bet changes show values at once, while Run after each stop counts.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Panel.Item;
using TelmeRia.Slot.SlotCommon.Constants;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;
using BetEvents = TelmeRia.Slot.Events.BetEvents;

namespace TelmeRia.Slot.Components.InnerTickableJackpot
{
    /// <summary>
    /// The slot's jackpot panel ("jackpot" node): one jackpot per name given, shown on the panel's text nodes of
    /// that name. Each jackpot is its progressive's prize pool plus the total bet times its multiplier; the panel
    /// counts (ticks) up to the new values after each spin and shows them at once on start and on bet change.
    /// </summary>
    public class InnerTickableJackpotPanelComponent : ListenerSlotComponent, IRunnerComponent, IJackpotComponent,
        Slots.Common.IListener<BetEvents.BetChanged>
    {
        /// <summary>
        /// Length passed to each counting interpolation.
        /// </summary>
        private const int CountingTime = 2000;
        /// <summary>
        /// Rises smaller than this on a spin are shown at once instead of counted.
        /// </summary>
        private const double DoNotCountUntil = 100;
        /// <summary>
        /// Largest rise that is counted; a bigger one counts only its last 1000.
        /// </summary>
        private const double CountingDelta = 1000;

        private readonly string[] _jackpotNames;
        private readonly JackpotPanelItem[] _jackpotItems;
        private BitmapTextNode[][] _jackpotTexts;
        private ContainerNode _jackpotHolder;
        private ActionActivator _actionActivator;
        /// <summary>
        /// Starts at 0, so the first non-zero bet change always refreshes the panel.
        /// </summary>
        private long _lastTotalBet;

        public InnerTickableJackpotPanelComponent(string[] jackpotNames)
        {
            _jackpotNames = jackpotNames;
            // One item per name, in the same order, so a progressive id indexes both the items and
            // _jackpotTexts.
            _jackpotItems = jackpotNames.Select(x => new JackpotPanelItem()).ToArray();
        }

        public override void Initialize()
        {
            _actionActivator = new ActionActivator(MachineEnvironment.Game.FramePulse);
            _jackpotHolder = MachineEnvironment.SlotScene.FindById<ContainerNode>(Jackpot.JackpotHolder);
            // Every text node with a jackpot's name shows that jackpot, so a name may appear on
            // several nodes.
            _jackpotTexts = _jackpotNames
                .Select(name => _jackpotHolder.FindAllById<BitmapTextNode>(name).ToArray())
                .ToArray();

            GameStateMachine.InitGame.ParamedEntered += OnGameStart;
        }

        private void OnGameStart(SpinResponse current, SpinResponse previous)
        {
            // The handler removes itself, so the start values are taken from the first InitGame
            // entry only.
            GameStateMachine.InitGame.ParamedEntered -= OnGameStart;

            ParseProgressiveStates(current);
            UpdateJackpots(false);
            StartJackpotsAnimations(true);
        }

        public void Handle(BetEvents.BetChanged message)
        {
            // A bet change to the same total bet does nothing.
            if (_lastTotalBet != message.TotalBet)
            {
                UpdateJackpots(false);
                StartJackpotsAnimations(true);
                _lastTotalBet = message.TotalBet;
            }
        }

        public void Run(Awaiter<bool> awaiter)
        {
            ParseProgressiveStates(GameStateMachine.Stop.CurrentResponse);
            UpdateJackpots(true);
            StartJackpotsAnimations(false);
        }

        private void ParseProgressiveStates(SpinResponse spinResult)
        {
            // Only a List<ProgressiveState> is read; a null response or any other collection type
            // leaves the jackpots as they were.
            var progressiveStates = spinResult?.ProgressiveStates as List<ProgressiveState>;
            if (progressiveStates == null)
            {
                return;
            }

            foreach (var state in progressiveStates)
            {
                // Ids outside the named jackpots are skipped.
                if (state.id < 0 || state.id >= _jackpotItems.Length)
                {
                    continue;
                }

                var item = _jackpotItems[state.id];
                item.PrizePool = state.coinsPrizePool;

                // Without checkpoints the multiplier keeps its previous value; with checkpoints
                // but no matching one it resets to 1.
                if (state.checkpoints != null)
                {
                    var multiplier = 1d;
                    foreach (var checkpoint in state.checkpoints)
                    {
                        // When several checkpoints match, the last one wins.
                        if (checkpoint.winType == Jackpot.CollectTotalBetMultiplierPrize)
                        {
                            multiplier = checkpoint.ValueAsDouble();
                        }
                    }

                    item.Multiplier = multiplier;
                }
            }
        }

        private void UpdateJackpots(bool onSpin)
        {
            var totalBet = MachineEnvironment.BetManager.TotalFeatureValue;
            foreach (var item in _jackpotItems)
            {
                // With a pool of 50000, a total bet of 200 and a multiplier of 10, CurValue is
                // 52000; WinAmount rounds it to a whole number.
                item.CurValue = item.PrizePool + totalBet * item.Multiplier;
                item.WinAmount = (long)System.Math.Round(item.CurValue);

                if (onSpin)
                {
                    // With PrevValue 51500 and CurValue 52000, the delta of 500 is counted whole.
                    // From 40000 the delta of 12000 moves the start to 51000, and a drop gives a
                    // negative delta that is shown at once.
                    var delta = item.CurValue - item.PrevValue;
                    if (delta < DoNotCountUntil)
                    {
                        item.PrevValue = item.CurValue;
                    }
                    else if (delta > CountingDelta)
                    {
                        item.PrevValue = item.CurValue - CountingDelta;
                    }
                }
                else
                {
                    // Off a spin, the start point is 1000 below the value, or half the value when
                    // the value is 1000 or less, e.g. 600 starts at 300.
                    item.PrevValue = item.CurValue - (item.CurValue > CountingDelta ? CountingDelta : item.CurValue / 2);
                }
            }
        }

        private void StartJackpotsAnimations(bool doNotCount)
        {
            var actions = new List<AbstractIntervalAction>();
            for (var i = 0; i < _jackpotItems.Length; i++)
            {
                var index = i;
                // PrevValue follows the shown number, so a counting stopped midway leaves
                // PrevValue there and the next count starts from it.
                var updateValue = new System.Action<double>(x =>
                {
                    _jackpotItems[index].PrevValue = x;
                    foreach (var text in _jackpotTexts[index])
                    {
                        // Rounded to a whole number and comma separated on every text node of that
                        // jackpot.
                        text.TextRenderer.Text = System.Math.Round(x).ToCommaSeparatedString();
                    }
                });

                if (doNotCount)
                {
                    // Shown at once; this also sets PrevValue to CurValue through updateValue.
                    updateValue(_jackpotItems[i].CurValue);
                    _jackpotItems[i].CountingAnimation = null;
                    continue;
                }

                var counting = new InterpolateIntervalAction<double>().WithParameters(CountingTime,
                    _jackpotItems[i].PrevValue, _jackpotItems[i].CurValue, Monosyne.Utils.MathHelper.LinearInterpolation);
                counting.ValueChange += updateValue;
                _jackpotItems[i].CountingAnimation = counting;
                actions.Add(counting);
            }

            // Any running counting is stopped before a new one starts, so quick successive spins
            // never run two countings.
            _actionActivator.Stop();
            if (actions.Count > 0)
            {
                // All jackpots count together over the same CountingTime.
                _actionActivator.Action = new ParallelInterval(actions);
                _actionActivator.Start();
            }
        }

        public override void Deinitialize()
        {
            _actionActivator?.Stop();
            base.Deinitialize();
        }

        public void UpdateJackpotToMax()
        {
            // Jumps every jackpot to its current value, cutting any counting short.
            StartJackpotsAnimations(true);
        }

        public long GetJackpotValue(int index)
        {
            // Truncates CurValue, whereas WinAmount rounds it.
            return (long)_jackpotItems[index].CurValue;
        }

        public void SetActive(bool isActive)
        {
            _jackpotHolder.PostStateMachineEvent(isActive ? "on" : "dimmed");
        }

        public void ResetJackpotManually(int index)
        {
            // With the pool zeroed, the jackpot shows just total bet times multiplier until a
            // later response sets the pool again.
            _jackpotItems[index].PrizePool = 0;
            UpdateJackpots(false);
            StartJackpotsAnimations(true);
        }
    }
}
