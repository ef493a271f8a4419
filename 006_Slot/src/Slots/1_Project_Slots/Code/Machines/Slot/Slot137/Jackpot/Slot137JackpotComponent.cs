/*
 * Drives the jackpot panel. It reads progressive jackpot states from spin responses, computes each
 * jackpot's current value from its prize pool, the bet and a multiplier, and animates each
 * counting line from a previous value to a current value. When a jackpot is won, it shows a popup.
 * Initialize builds the starting values from the restart response, and Run repeats the steps for
 * each spin. ParseProgressiveStates, UpdateJackpots and StartJackpotsAnimations run in that order
 * because each reads the fields the one before writes. A separate lock animation shows whether the
 * bet reaches the mega jackpot bet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.Jackpot.Old.InnerJackpot;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Panel.Item;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Common.Denomination;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Events.SoundEvents;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.BlockingAction;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;
using Slots.Common.ShiftedCounter;

namespace TelmeRia.Slot.Slot.Slot137.Jackpot
{
    class Slot137JackpotComponent :
        Slot137BaseJackpotComponent,
        IRunnerComponent,
        IListener<BetChanged>,
        IListener<StartFreeSpinsClose>,
        IListener<BonusFinished>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly IStageHolder _stageHolder;
        private readonly IDenominationHelper _denominationHelper;
        private ActionActivator _megaLockActionActivator;
        private ControlNode _megaLock;
        private SoundPlayerNode _unlockMegaJackpotSound;
        /// <summary>
        /// Holds the last applied lock state. Unless forced, UpdateMegaLock replays sound and
        /// animation only when this value changes.
        /// </summary>
        private bool _isMegaJackpotActive;
        /// <summary>
        /// The bet value of the restart response's last denomination. Any bet at or above it counts
        /// as mega active.
        /// </summary>
        private double _megaJackpotDenominationBet;
        /// <summary>
        /// Holds UndefinedDenomination until CreateDenomination runs, and again after free spins
        /// end. In that state GetMegaLockBet falls back to the bet manager's feature value.
        /// </summary>
        private int _lastDenomination;
        /// <summary>
        /// The checkpoint winType whose value becomes a jackpot's multiplier in
        /// ParseProgressiveStates.
        /// </summary>
        protected virtual string JackpotCheckpointName => "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE";

        public Slot137JackpotComponent(
            IResponseProvider<SpinResponse> responseProvider,
            IGameStateMachine<SpinResponse> stateMachine,
            IJackpotConfig jackpotConfig,
            IDenominationHelper denominationHelper,
            IMachineOpenPopupManager machineOpenPopupManager,
            IStageHolder stageHolder) : base(jackpotConfig)
        {
            _responseProvider = responseProvider;
            _stateMachine = stateMachine;
            _machineOpenPopupManager = machineOpenPopupManager;
            _stageHolder = stageHolder;

            // The helper is stored, and the initial denomination taken from it, only when a
            // non-null helper is passed.
            if (denominationHelper != null)
            {
                _denominationHelper = denominationHelper;
                _lastDenomination = denominationHelper.UndefinedDenomination;
            }
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetInitGame().ParamedEntered += OnGameStart;
            _stateMachine.GetEndOfFreeSpins().Exited += OnFreeSpinsEnded;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetEndOfFreeSpins().Exited -= OnFreeSpinsEnded;
            _stateMachine.GetInitGame().ParamedEntered -= OnGameStart;
            base.Unsubscribe();
        }

        public override void Initialize()
        {
            base.Initialize();

            var spinResult = MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse;

            // The order matters here. The lock activator and the denomination must exist before
            // any UpdateMegaLock call. The static multipliers must be set before progressive
            // states and UpdateJackpots compute values. The counting lines start last, from the
            // computed CurValue.
            _megaLockActionActivator = new ActionActivator(MachineEnvironment.Game.FramePulse);

            CreateDenomination();

            _megaLock = JackpotHolder.FindById<ControlNode>("jackpot_locked");
            _unlockMegaJackpotSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>("unlock_mega_jackpot").GetSound();

            InitializeStaticJackpots();

            // Passing isInit as true keeps jackpots that have checkpoints from being marked as
            // won, so a restart does not show a win.
            ParseProgressiveStates(spinResult, true);

            UpdateJackpots(false);
            InitializeJackpotAnimation();
        }

        protected virtual void CreateDenomination()
        {
            var spinResult = MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse;

            var denomination = spinResult.GetLastDenomination();
            _megaJackpotDenominationBet = MachineEnvironment.BetManager.GetBetValue(denomination);
            _lastDenomination = _denominationHelper.GetLastDenomination(spinResult);
        }

        public override void Deinitialize()
        {
            _megaLockActionActivator?.Stop();
            base.Deinitialize();
        }

        private void OnGameStart(SpinResponse current, SpinResponse previous)
        {
            // Forced, so the lock animation plays even when the state matches the stored one. An
            // active state plays "show" here rather than "unlocked".
            UpdateMegaLock(GetMegaLockBet(), forced: true);

            if (current.FreeSpins.Count > 0)
                OnFreeSpinsStarted();

            if (current.ReSpinCount > 0)
                OnReSpinsStarted();
        }

        protected virtual double GetMegaLockBet()
        {
            // Uses the stored denomination bet while the last denomination is defined and
            // positive, and the current feature value otherwise. When the denomination bet is
            // returned, IsMegaActive is true, since a value is always >= itself.
            return _lastDenomination != _denominationHelper.UndefinedDenomination && _lastDenomination > 0 ? _megaJackpotDenominationBet : MachineEnvironment.BetManager.FeatureValue;
        }

        #region IListener

        public void Handle(BetChanged message)
        {
            // An unchanged total bet does nothing. When the bet drops, say from 10 to 5, the
            // counting lines jump straight to the new values instead of counting.
            if (LastTotalBet == message.TotalBet)
                return;

            UpdateJackpots(false);
            UpdateMegaLock(message.Count);
            StartJackpotsAnimations(message.TotalBet < LastTotalBet);
            // Updated only after the comparison above, so the next message is compared against
            // this bet.
            LastTotalBet = message.TotalBet;
        }

        public void Handle(StartFreeSpinsClose e)
        {
            OnFreeSpinsStarted();
        }

        public void Handle(BonusFinished e)
        {
            // Counting is skipped while the current response still holds free spins.
            StartJackpotsAnimations(_responseProvider.Current.FreeSpins.Count > 0);
        }

        #endregion

        protected virtual void UpdateMegaLock(double bet, bool forced = false)
        {
            var isMegaActive = IsMegaActive(bet);

            if (!forced && isMegaActive == _isMegaJackpotActive)
                return;

            _isMegaJackpotActive = isMegaActive;

            if (isMegaActive)
            {
                _unlockMegaJackpotSound.Stop();
                _unlockMegaJackpotSound.Play();
            }

            _megaLockActionActivator.Stop();
            // An active state plays "show" when forced and "unlocked" otherwise. An inactive state
            // always plays "locked".
            _megaLockActionActivator.Action = _megaLock.GetAnimation(isMegaActive ? forced ? "show" : "unlocked" : "locked");
            _megaLockActionActivator.Start();
        }

        protected virtual bool IsMegaActive(double bet)
        {
            return bet >= _megaJackpotDenominationBet;
        }

        private void OnFreeSpinsEnded()
        {
            // Clearing the denomination makes GetMegaLockBet use the feature value from now on.
            _lastDenomination = _denominationHelper.UndefinedDenomination;
            UpdateJackpots(false);
            StartJackpotsAnimations(false);
        }

        protected void ParseProgressiveStates(SpinResponse spinResult, bool isInit = false)
        {
            // Does nothing when the response is null or its ProgressiveStates is not a
            // List<ProgressiveState>. States whose id falls outside JackpotItems are skipped.
            if (spinResult?.ProgressiveStates is not List<ProgressiveState> States)
                return;

            for (int i = 0; i < States.Count; i++)
            {
                var pState = States[i];
                var progId = pState.id;
                if (progId < 0 || progId >= JackpotItems.Count)
                    continue;

                var jackpot = JackpotItems[progId];

                // The previous win flag moves to IsAfterWin. UpdateJackpots reads it during a spin
                // to reset PrevValue instead of capping the step.
                jackpot.IsAfterWin = jackpot.IsWin;
                jackpot.IsWin = false;
                jackpot.DoNotCount = false;

                jackpot.PrizePool = pState.coinsPrizePool;

                // Only a state with checkpoints counts as a win. A state without checkpoints just
                // refreshes the prize pool.
                if (pState.checkpoints != null)
                {
                    jackpot.IsWin = !isInit;

                    var coinsPrize = 0.0;
                    // The multiplier defaults to 1 and the coins prize to 0 when no matching
                    // checkpoint exists. A later match overwrites an earlier one.
                    var multiplier = 1.0;

                    foreach (var checkpoint in pState.checkpoints)
                    {
                        if (checkpoint.winType == JackpotCheckpointName)
                            multiplier = checkpoint.ValueAsDouble();

                        if (checkpoint.winType == "COLLECT_COINS_PRIZE_POOL")
                            coinsPrize = checkpoint.ValueAsDouble();
                    }

                    jackpot.Multiplier = multiplier;
                    var totalBet = spinResult.GetTotalBet();
                    // The checkpoint multiplier replaces the static multiplier. For example, a
                    // total bet of 200, a multiplier of 5 and a coins prize of 150.4 give
                    // Math.Round(1150.4) = 1150.
                    jackpot.WinAmount = (long)Math.Round(totalBet * multiplier + coinsPrize);
                }
            }
        }

        protected virtual void InitializeStaticJackpots()
        {
            var payTable = MachineEnvironment.ResponseWrapper.GameResponse.payTable;
            // The multipliers of the first three items come from the pay table prices of icons 23,
            // 24 and 25, so JackpotItems needs at least three entries.
            JackpotItems[0].Multiplier = DenominationHelper.GetIconPrice(payTable, 23);
            JackpotItems[1].Multiplier = DenominationHelper.GetIconPrice(payTable, 24);
            JackpotItems[2].Multiplier = DenominationHelper.GetIconPrice(payTable, 25);
        }

        protected void UpdateJackpots(bool onSpin)
        {
            // Ends any running counting action before the values change under it.
            ActionActivator.End();

            var max = JackpotConfig.JackpotCountingDelta;

            for (int i = 0; i < JackpotItems.Count; i++)
            {
                var jackpot = JackpotItems[i];
                // Items marked DoNotCount use FeatureValue. All other items use TotalFeatureValue.
                var bet = jackpot.DoNotCount ? MachineEnvironment.BetManager.FeatureValue : MachineEnvironment.BetManager.TotalFeatureValue;
                var multiplier = jackpot.Multiplier;

                // Outside a spin, a won jackpot drops its prize pool. For example, a pool of 1000
                // with bet 2 and multiplier 50 gives 1100, or 100 if the jackpot was won.
                var curValue = (!onSpin && jackpot.IsWin ? 0 : jackpot.PrizePool) + bet * multiplier;

                jackpot.CurValue = curValue;

                // During a spin with no win on the previous response, PrevValue is kept unless the
                // gap exceeds the delta. For example, with delta 500, Prev 1000 and Cur 2000, Prev
                // becomes 1500. In every other case PrevValue is set below CurValue by the delta,
                // or by half of CurValue when CurValue is at most the delta.
                if (onSpin && !jackpot.IsAfterWin)
                {
                    if (jackpot.CurValue - jackpot.PrevValue > max)
                        jackpot.PrevValue = jackpot.CurValue - max;
                }
                else
                {
                    var delta = jackpot.CurValue > max ? max : jackpot.CurValue / 2;
                    jackpot.PrevValue = jackpot.CurValue - delta;
                }
            }
        }

        private void OnFreeSpinsStarted()
        {
            // Aligns every previous value with the current one, so the following animation only
            // shifts the lines and counts nothing.
            JackpotItems.ForEach(x =>
            {
                x.PrevValue = x.CurValue;
            });

            StartJackpotsAnimations(true);
        }

        private void OnReSpinsStarted()
        {
            // Same as OnFreeSpinsStarted, but triggered at game start when re-spins are pending.
            JackpotItems.ForEach(x =>
            {
                x.PrevValue = x.CurValue;
            });

            StartJackpotsAnimations(true);
        }

        private void InitializeJackpotAnimation()
        {
            JackpotItems.ForEach(x =>
            {
                x.CountingLine.Initialize(x.CurValue);
            });
        }

        protected void StartJackpotsAnimations(bool doNotCount = false)
        {
            var actions = new List<AbstractIntervalAction>();
            for (int i = 0; i < JackpotItems.Count; i++)
            {
                var item = JackpotItems[i];
                var from = item.PrevValue;
                var to = item.CurValue;

                // Either flag makes the line jump to the target with a single shift action and
                // aligns PrevValue at once.
                if (doNotCount || item.DoNotCount)
                {
                    item.PrevValue = item.CurValue;
                    var aSlow = item.CountingLine.GetShiftAction(to);
                    actions.Add(aSlow);
                }
                else
                {
                    // Counts in whole steps. For example, from 100 to 103.5 gives (int)3.5 + 1 = 4
                    // repetitions.
                    var count = (int)(to - from) + 1;
                    var action = new MultipleFactoredLazyAction(() => item.CountingLine.GetShiftAction(from));
                    // Stores the current from in PrevValue and then increments it, so an
                    // interrupted count leaves PrevValue at the last completed step.
                    action.Done += () => item.PrevValue = from++;

                    var repeat = new RepeatInterval(action, count);
                    actions.Add(repeat);
                }
            }

            ActionActivator.End();
            // All items animate in parallel under one action.
            ActionActivator.Action = new ParallelInterval(actions);

            // The action is assigned either way, but it is not started once the machine's
            // cancellation has been requested.
            if (!MachineEnvironment.CancellationTokenSource.IsCancellationRequested)
                ActionActivator.Start();
        }

        protected virtual Task ShowPopupAsync(long winAmount)
        {
            return _machineOpenPopupManager.OpenPopupAsync<InnerJackpotPopupController<InnerJackpotPopupWithSkipV3>, long, Unit>(
                winAmount, _stageHolder.CurrentStage.StageCancellationToken, BlockingActionCommandType.TransitionState, false, BlockingActionSource.Machine);
        }

        public virtual async void Run(Awaiter<bool> awaiter)
        {
            var current = _responseProvider.Current;
            var previous = _responseProvider.Previous;
            // The last re-spin is when no free spins or re-spins are left now but the previous
            // response had re-spins. In that case UpdateJackpots runs with onSpin false and resets
            // PrevValue.
            var isLastReSpin = current.FreeSpins.Count == 0 && current.ReSpinCount == 0 && previous.ReSpinCount > 0;

            ParseProgressiveStates(current);

            UpdateJackpots(!isLastReSpin);
            StartJackpotsAnimations(current.FreeSpins.Count > 0 || current.ReSpinCount > 0);

            // Only the first won jackpot gets a popup.
            var winJackpot = JackpotItems.FirstOrDefault(x => x.IsWin);

            if (winJackpot == null)
            {
                // With no jackpot won, a win message is sent only on the last re-spin, carrying
                // the spin win alone.
                if (isLastReSpin)
                {
                    SendWinMessage(current.WinAmount);
                }

                return;
            }

            // AddRef before the popup and Release after it bracket the popup on the awaiter, since
            // this async void method returns no task to wait on.
            awaiter.AddRef();
            MachineEnvironment.EventAggregator.SendMessage<PopupIsOpened>();
            // Carries the jackpot win and the spin win together. For example, 1150 + 40 sends
            // 1190.
            SendWinMessage(winJackpot.WinAmount + current.WinAmount);

            try
            {
                // A cancelled popup is swallowed, so Release below still runs.
                await ShowPopupAsync(winJackpot.WinAmount);
            }
            catch (TaskCanceledException)
            {
            }
            catch (OperationCanceledException)
            {
            }

            awaiter.Release();

            // PopupIsClosed is sent only outside free spins.
            if (current.FreeSpins.Count == 0)
                MachineEnvironment.EventAggregator.SendMessage<PopupIsClosed>();
        }

        protected virtual void SendWinMessage(long winAmount)
        {
            MachineEnvironment.EventAggregator.SendMessage(new TelmeRia.Shared.Slot.Events.SlotEvents.Win(winAmount, 0));
        }

        protected override void OnActiveChanged(Monosyne.Components.GameComponent pulser)
        {
            base.OnActiveChanged(pulser);

            // The lock animation pauses while the pulser is inactive.
            if (_megaLockActionActivator != null)
                _megaLockActionActivator.Pause = !pulser.Active;
        }
    }

    public class Slot137JackpotPanelItem : JackpotPanelItem
    {
        /// <summary>
        /// Defaults to true. ParseProgressiveStates sets it to false for every item that receives a
        /// progressive state.
        /// </summary>
        public bool DoNotCount = true;
    }
}
