/*
 * Keeps the four jackpot panels of slot 184 in step with the server's progressive states and the
 * current bet. Each panel's value is its prize pool plus total bet times a per-jackpot multiplier.
 * The displayed text counts up from PrevValue to CurValue. At game start and on bet changes,
 * values are shown without counting. On each run the panels count up. If a Slot184JackpotEvent set
 * the trigger flag, a popup is awaited, then the won panel's pool is zeroed and the values are
 * refreshed. Multipliers are read once and exposed through GetMultipliers.
 */
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.InnerTickableJackpot;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Slot.Slot184.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.Screen;
using Slots.Common.Utils;
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Panel.Item;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;

namespace TelmeRia.Slot.Slot.Slot184.Jackpot
{
    internal class Slot184JackpotComponent : ListenerSlotComponent, IRunnerComponent,
        IJackpotComponent,
        IListener<BetChanged>,
        IListener<Slot184JackpotEvent>
    {
        /// <summary>
        /// Length passed to every counting interpolation.
        /// </summary>
        private const int CountingTime = 2000;
        /// <summary>
        /// Size of _jackpotItems and the number of jackpot_N nodes looked up. A stage may list at
        /// most this many jackpots, since states are written to panels by position.
        /// </summary>
        private const int JackpotCount = 4;

        #region DoNotCountUntil

        /// <summary>
        /// On a spin, an increase smaller than this is shown immediately without counting.
        /// </summary>
        private const double DoNotCountUntil = 100;

        #endregion

        /// <summary>
        /// Upper limit of a count. A larger increase on a spin starts counting this far below the
        /// new value. On a refresh, counting starts this far below the value, or from half the
        /// value when the value is smaller.
        /// </summary>
        private const double CountingDelta = 1000;

        private readonly Slot184Config _config;
        private ActionActivator _actionActivator;
        private SlotPopupController _popupController;
        private long _lastTotalBet;

        private int _jackpotId;
        private double _jackpotPrize;
        private bool _isJackpotTriggered;

        /// <summary>
        /// Keyed by progressive state id and filled once by InitMultipliers. GetMultipliers returns
        /// this same instance.
        /// </summary>
        private readonly Dictionary<int, double> _multipliers = new Dictionary<int, double>();

        private readonly Slot184JackpotPanelItem[] _jackpotItems =
            Enumerable.Range(0, JackpotCount)
                .Select(x => new Slot184JackpotPanelItem())
                .ToArray();

        public Slot184JackpotComponent(Slot184Config config)
        {
            _config = config;
        }

        public override void Initialize()
        {
            _popupController = new SlotPopupController(MachineEnvironment.EventAggregator);
            _actionActivator = new ActionActivator(MachineEnvironment.Game.FramePulse, null);

            // Expects a jackpot container whose children jackpot_0 to jackpot_3 each contain text
            // nodes with id text. Every such node of a panel receives the same value.
            var containerNode = MachineEnvironment.SlotScene.FindById<AbstractNode>("jackpot");
            for (var i = 0; i < JackpotCount; i++)
            {
                var nodeName = string.Format("jackpot_{0}", i);
                var jackpotNode = containerNode.FindById<AbstractNode>(nodeName);
                _jackpotItems[i].TextComponents = jackpotNode.FindAllById<BitmapTextNode>("text").ToArray();
            }
        }

        public override void Deinitialize()
        {
            _actionActivator?.Stop();
            base.Deinitialize();
        }

        #region Subscriptions

        public override void Subscribe()
        {
            base.Subscribe();

            // OnGameStarted detaches itself on first entry, so the initial setup runs once.
            // Unsubscribe also detaches it in case the game never started.
            GameStateMachine.InitGame.ParamedEntered += OnGameStarted;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.ParamedEntered -= OnGameStarted;
            }

            base.Unsubscribe();
        }

        private void OnGameStarted(SpinResponse current, SpinResponse previous)
        {
            GameStateMachine.InitGame.ParamedEntered -= OnGameStarted;

            // StartJackpotsAnimations(true) writes CurValue directly, so the PrevValue prepared by
            // UpdateJackpots(false) is overwritten and nothing counts.
            ParseProgressiveStates(SpinResult);
            UpdateJackpots(false);
            StartJackpotsAnimations(true);
        }

        public void Handle(BetChanged message)
        {
            // Repeated messages with an unchanged total bet are ignored. _lastTotalBet starts at
            // 0, so only a zero bet is skipped the first time.
            if (_lastTotalBet == message.TotalBet)
            {
                return;
            }

            UpdateJackpots(false);
            StartJackpotsAnimations(true);
            _lastTotalBet = message.TotalBet;
        }

        #endregion

        private void ParseProgressiveStates(SpinResult spinResult)
        {
            // With no states the panels keep their previous pool and multiplier.
            List<ProgressiveState> progressiveStates = spinResult?.progressiveStates;
            if (progressiveStates == null)
            {
                return;
            }

            InitMultipliers(progressiveStates);

            var gameStage = spinResult.gameStage;
            // Maps the current stage's configured ids, in order, to their states and drops ids
            // missing from the response. The remaining states fill panels from index 0, so a
            // missing id moves later jackpots down one panel.
            var jackpotStates = _config.ProgressiveJackpots[gameStage].Select(t =>
                    progressiveStates.Find(item => item.id == t))
                .Where((ProgressiveState state) => state != null)
                .ToList();

            for (var i = 0; i < jackpotStates.Count; i++)
            {
                var state = jackpotStates[i];
                var jackpotItem = _jackpotItems[i];

                jackpotItem.PrizePool = state.coinsPrizePool;
                // The id must have been present when _multipliers was first filled, because later
                // calls add no ids.
                jackpotItem.Multiplier = _multipliers[state.id];
            }
        }

        private void InitMultipliers(List<ProgressiveState> progressiveStates)
        {
            if (_multipliers.Count > 0)
            {
                return;
            }

            foreach (var state in progressiveStates)
            {
                if (_multipliers.ContainsKey(state.id))
                {
                    continue;
                }

                // Defaults to 1 when no checkpoint has the total-bet multiplier win type. If
                // several have it, the last one is used.
                var jackpotMultiplier = 1.0;
                foreach (var checkpoint in state.checkpoints)
                {
                    if (checkpoint.winType == "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE")
                    {
                        jackpotMultiplier = checkpoint.ValueAsDouble();
                    }
                }

                _multipliers[state.id] = jackpotMultiplier;
            }
        }

        private void UpdateJackpots(bool onSpin)
        {
            for (var i = 0; i < JackpotCount; i++)
            {
                var totalBet = MachineEnvironment.BetManager.TotalFeatureValue;

                var jackpotItem = _jackpotItems[i];
                var jackpotMultiplier = jackpotItem.Multiplier;

                // Example: pool 5000, bet 100 and multiplier 20 give 7000, and WinAmount is that
                // value rounded.
                var newJackpotValue = jackpotItem.PrizePool + totalBet * jackpotMultiplier;
                jackpotItem.CurValue = newJackpotValue;
                jackpotItem.WinAmount = (long) Math.Round(newJackpotValue);

                if (onSpin)
                {
                    // Rising from 7000 to 7050 (difference 50) jumps straight to the new value.
                    // Rising to 9500 (difference 2500) counts from 8500. A difference between 100
                    // and 1000 counts from the old value. Any drop is also shown immediately.
                    var difference = jackpotItem.CurValue - jackpotItem.PrevValue;

                    if (difference < DoNotCountUntil)
                    {
                        jackpotItem.PrevValue = jackpotItem.CurValue;
                    }
                    else if (difference > CountingDelta)
                    {
                        jackpotItem.PrevValue = jackpotItem.CurValue - CountingDelta;
                    }
                }
                else
                {
                    // Example: a value of 7000 gives PrevValue 6000, while a value of 600 gives
                    // PrevValue 300.
                    var delta = jackpotItem.CurValue > CountingDelta
                        ? CountingDelta
                        : jackpotItem.CurValue / 2;

                    jackpotItem.PrevValue = jackpotItem.CurValue - delta;
                }
            }
        }

        private void StartJackpotsAnimations(bool doNotCount = false,
            AbstractIntervalAction action = null)
        {
            // Stays null when no panel counts, so the activator is restarted only when there is
            // something to play.
            List<AbstractIntervalAction> actions = null;
            for (var i = 0; i < JackpotCount; i++)
            {
                // Copied on each iteration so every lambda keeps its own panel index.
                var closureI = i;
                Action<double> valueAction = x =>
                {
                    // Writing PrevValue on every tick leaves the last shown value as the start of
                    // the next count if this one is stopped early.
                    _jackpotItems[closureI].PrevValue = x;
                    foreach (var jackpotBitmapTextNode in _jackpotItems[closureI].TextComponents)
                    {
                        jackpotBitmapTextNode.TextRenderer.Text = Math.Round(x).ToCommaSeparatedString();
                    }
                };

                if (doNotCount)
                {
                    // Sets PrevValue and the text to CurValue at once and clears the stored
                    // animation.
                    valueAction(_jackpotItems[i].CurValue);
                    _jackpotItems[i].CountingAnimation = null;
                    continue;
                }

                var intervalAction = new InterpolateIntervalAction<double>()
                    .WithParameters(CountingTime,
                        _jackpotItems[i].PrevValue,
                        _jackpotItems[i].CurValue,
                        MathHelper.LinearInterpolation);
                intervalAction.ValueChange += valueAction;

                _jackpotItems[i].CountingAnimation = intervalAction;
                if (actions == null)
                {
                    actions = new List<AbstractIntervalAction>();
                }

                actions.Add(intervalAction);
            }

            // An optional extra action joins the counts in the same parallel interval, and runs
            // alone when no panel counts.
            if (action != null)
            {
                if (actions != null)
                {
                    actions.Add(action);
                }
                else
                {
                    actions = new List<AbstractIntervalAction>
                    {
                        action
                    };
                }
            }

            // Stopping first cancels any count still in progress, so each call replaces the
            // previous animation.
            _actionActivator.Stop();
            if (actions != null)
            {
                _actionActivator.Action = new ParallelInterval(actions);
                _actionActivator.Start();
            }
        }

        /// <summary>
        /// Reached through IRunnerComponent and also from Handle(Slot184JackpotEvent). On the popup
        /// path, AddRef and Release hold the awaiter until the popup closes. A cancelled popup is
        /// swallowed, so the pool is still cleared.
        /// </summary>
        public async void Run(Awaiter<bool> awaiter)
        {
            ParseProgressiveStates(SpinResult);
            UpdateJackpots(true);
            StartJackpotsAnimations();
             
            if (!_isJackpotTriggered)
            {
                return;
            }

            // The flag is cleared before awaiting, so another Run during the popup only counts.
            _isJackpotTriggered = false;

            awaiter.AddRef();
            MachineEnvironment.EventAggregator.SendMessage<PopupIsOpened>();
            
            try
            {
                await ShowPopup((long) _jackpotPrize);
            }
            catch (OperationCanceledException)
            {
            }

            // _jackpotId is a panel index, not a progressive id. With the pool zeroed, the refresh
            // below shows only bet times multiplier.
            _jackpotItems[_jackpotId].PrizePool = 0;

            awaiter.Release();

            UpdateJackpots(false);
            StartJackpotsAnimations(true);
        }

        private async Task ShowPopup(long winAmount)
        {
            var popup = await MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<Slot184JackpotPopup>(
                new object[] {"slot/popups/jackpot/scene.object", MachineEnvironment.CancellationTokenSource.Token}
            );

            // The title is one-based: panel 0 shows title_1.
            popup.SetTitle(_jackpotId + 1);
            popup.SetWin(winAmount);

            await _popupController.ShowAsyncV3(popup);
        }

        /// <summary>
        /// Snaps every panel to its CurValue without counting. No value is raised.
        /// </summary>
        public void UpdateJackpotToMax()
        {
            StartJackpotsAnimations(true);
        }

        public long GetJackpotValue(int index)
        {
            // Truncates toward zero, unlike WinAmount, which is rounded.
            return (long) _jackpotItems[index].CurValue;
        }

        public void SetActive(bool isActive)
        {
        }

        public Dictionary<int, double> GetMultipliers()
        { 
            return _multipliers;
        }

        public void ResetJackpotManually(int index) 
        {
        }


        public async void Handle(Slot184JackpotEvent message)
        {
            _isJackpotTriggered = true;

            // Looks up JackpotId + 1 in the stage's list. For example, JackpotId 2 is searched as
            // 3, and its position becomes the panel index.
            _jackpotId = _config.ProgressiveJackpots[SpinResult.gameStage].IndexOf(message.JackpotId + 1);
            _jackpotPrize = message.PrizePool;

            // Calling Run here shows the counts and popup when the event arrives. Run clears the
            // flag, so a later runner call does not reopen the popup.
            var awaiter = new Awaiter<bool>(false);
            Run(awaiter);

            await awaiter.Task;
        }
    }
}
