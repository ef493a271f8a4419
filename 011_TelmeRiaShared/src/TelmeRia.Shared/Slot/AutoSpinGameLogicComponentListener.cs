/*
 * Runs a counted auto-spin session on top of the game state machine. A Start message flags the
 * session, switches the start, stop and win-line animations to the free-spin sound and auto-spin
 * line plans, stores the count and fires the first spin. Only then does it hook
 * Idle.ParamedEntered and RegularSpin.Entered. Each later idle entry either spins again or ends
 * the session, and lowers the shared counter. The stop button only sets that counter to 1, so the
 * session ends on the next regular-spin entry or idle. Each async handler swallows cancellation of
 * the current stage's token.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using AutoSpinEvents = TelmeRia.Slot.Events.AutoSpinEvents;
using BetEvents = TelmeRia.Slot.Events.BetEvents;
using FooterEvents = TelmeRia.Slot.Events.FooterEvents;
using PaytableEvents = TelmeRia.Slot.Events.PaytableEvents;

namespace TelmeRia.Shared.Slot
{
    public class AutoSpinGameLogicComponentListener :
        GameStateMachineLogicComponentListener,
        IListener<AutoSpinEvents.Resume>
    {
        /// <summary>
        /// Spins still to run, counting the one in progress. Every handler reads and writes it, and
        /// each change is broadcast as a CountUpdate.
        /// </summary>
        protected long _autoSpinCounter;

        /// <summary>
        /// Set by Start and consumed by the next balance check, which marks the slot state as
        /// auto-spinning only if that check passes.
        /// </summary>
        private bool _isStartAutoSpins = false;

        /// <summary>
        /// Assigned in Load, so Load must run before any auto-spin message arrives or StopAutoSpin
        /// and the balance check will dereference null.
        /// </summary>
        protected SlotStateProvider _slotState;

        public AutoSpinGameLogicComponentListener(FooterComponent footerComponent, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IStageHolder stageHolder)
            : base(footerComponent, faceliftFeatureChecker, gameSession, stageHolder)
        {
        }

        public override void Load(TelmeRia.Slot.SlotCommon.LoadContext context)
        {
            base.Load(context);
            _slotState = context.SlotState;
        }

        /// <summary>
        /// Replaces the base handler with an empty body, so an opened paytable triggers nothing
        /// here.
        /// </summary>
        public override void Handle(PaytableEvents.PaytableIsOpened message)
        {
        } 

        public override void Handle(BetEvents.LinesChanged message)
        {
            HandleBetLinesChanged(message.IsMaxBetButtonPressed);
        }

        /// <summary>
        /// The order matters here: the flag is raised before the first spin so the balance check
        /// inside it can mark auto-spin state. The idle and regular-spin hooks are added after that
        /// spin call returns.
        /// </summary>
        async public override void Handle(AutoSpinEvents.Start message)
        {
            try
            {
                _isStartAutoSpins = true;
                CreateAutoSpinAnimation();
                _autoSpinCounter = message.Count;
                await OnSpinAsync(StageHolder.CurrentStage.StageCancellationToken);
                _gameStateMachine.Idle.ParamedEntered += AutoSpin;
                _gameStateMachine.RegularSpin.Entered += OnRegularSpinEntered;
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// When a regular spin begins with exactly one spin left, that spin is the last one. The
        /// session is closed at once, and the counter is zeroed so no further spin is made.
        /// </summary>
        private void OnRegularSpinEntered()
        {
            if (_autoSpinCounter == 1L)
            {
                _autoSpinCounter = 0L;
                StopAutoSpin();
            }
        }

        /// <summary>
        /// Ends the session for every path: clears the slot-state flag, unhooks handlers, restores
        /// regular animations and announces End with a zero count.
        /// </summary>
        protected void StopAutoSpin()
        {
            _slotState.IsAutospins = false;
            AutoSpinFinished();
            MachineEnvironment.EventAggregator.SendMessageAsync(new AutoSpinEvents.End(0L));
        }

        /// <summary>
        /// Resumes with a fresh count and one spin. It adds no idle or regular-spin hooks itself,
        /// so any hooks already present stay as they are.
        /// </summary>
        async public virtual void Handle(AutoSpinEvents.Resume message)
        {
            try
            {
                _autoSpinCounter = message.Count;
                await OnSpinAsync(StageHolder.CurrentStage.StageCancellationToken);
            }
            catch (OperationCanceledException)
            {
            }

        }

        protected virtual void UpdateCount()
        {
            _autoSpinCounter--;
            MachineEnvironment.EventAggregator.SendMessageAsync(new AutoSpinEvents.CountUpdate(_autoSpinCounter));
        }


        /// <summary>
        /// Called on each idle entry. A count above 1 starts another spin; 1 or less stops the
        /// session. For example, a count of 3 spins and drops to 2, then spins and drops to 1,
        /// after which the next idle stops.
        /// </summary>
        protected virtual async void AutoSpin(SpinResponse current, SpinResponse previous)
        {
            try
            {
                if (_autoSpinCounter > 1L)
                {
                    await OnSpinAsync(StageHolder.CurrentStage.StageCancellationToken);
                }
                else
                {
                    StopAutoSpin();
                }
                // Runs after stopping too, so a count of 1 ends at 0 and the broadcast shows zero.
                UpdateCount();
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Adds auto-spin bookkeeping to the base check. A passing check during a fresh Start sets
        /// IsAutospins. The start flag is cleared either way, so later checks in the session leave
        /// the state alone.
        /// </summary>
        protected override async Task<bool> IsBalanceEnoughAsync(System.Threading.CancellationToken token, bool isMaxBet = false)
        {
            var isBalanceEnough = await base.IsBalanceEnoughAsync(token, isMaxBet);
            if (isBalanceEnough && _isStartAutoSpins)
            {
                _slotState.IsAutospins = true;
            }
            _isStartAutoSpins = false;
            return isBalanceEnough;
        }

        /// <summary>
        /// Sets the counter to 1 rather than stopping outright, so the spin in progress finishes
        /// and the next hook ends the session.
        /// </summary>
        public override void Handle(FooterEvents.StopAutoSpinPressed message)
        {
            _autoSpinCounter = 1L;
        }

        /// <summary>
        /// Clears drawn win lines, puts back regular animations and detaches the state-machine
        /// handlers.
        /// </summary>
        protected void AutoSpinFinished()
        {
            MachineEnvironment.LineRenderObject?.DrawableLines.Clear();
            CreateRegularSpinAnimation();
            _gameStateMachine.Idle.ParamedEntered -= AutoSpin;
            _gameStateMachine.Idle.Entered -= UpdateCount;
            _gameStateMachine.RegularSpin.Entered -= OnRegularSpinEntered;
        }

        /// <summary>
        /// Uses the free-spin sound model for every transition and the auto-spin line plan with
        /// FreeSpinConfig for wins. The lambdas defer building each plan until the transition runs.
        /// </summary>
        protected virtual void CreateAutoSpinAnimation()
        {
            _gameStateMachine.IdleToMakeRequest.SetLazyAnimation(() => ActionPlanBuilder.BuildStartSpinPlan(_reelsGame.GameConfig.RegularSpinConfig, _reelsGame.GameEnvironment.FreeSpinSoundModel, _reelsGame.GameConfig.AnticipationConfig));
            _gameStateMachine.MakeRequestToStopRegularSpin.SetLazyAnimation(r => ActionPlanBuilder.CheckAnticipationsBehavior(r.ViewReels, _reelsGame.GameConfig.AnticipationConfig,
                _reelsGame.GameConfig.RegularSpinConfig, _reelsGame.GameEnvironment.FreeSpinSoundModel));
            _gameStateMachine.RegularSpinToIdle.SetLazyAnimation(r => ActionPlanBuilder.BuildAutoSpinsLineAnimation(r.WinLines, r.ViewReels,_reelsGame.GameConfig.FreeSpinConfig, _reelsGame.GameEnvironment.FreeSpinSoundModel));
        }

        /// <summary>
        /// Mirror of the auto-spin setup using the regular sound model and the regular line plan
        /// with RegularSpinConfig.
        /// </summary>
        protected virtual void CreateRegularSpinAnimation()
        {
            _gameStateMachine.IdleToMakeRequest.SetLazyAnimation(() => ActionPlanBuilder.BuildStartSpinPlan(_reelsGame.GameConfig.RegularSpinConfig, _reelsGame.GameEnvironment.RegularSpinSoundModel, _reelsGame.GameConfig.AnticipationConfig));
            _gameStateMachine.MakeRequestToStopRegularSpin.SetLazyAnimation(r => ActionPlanBuilder.CheckAnticipationsBehavior(r.ViewReels, _reelsGame.GameConfig.AnticipationConfig,
                _reelsGame.GameConfig.RegularSpinConfig, _reelsGame.GameEnvironment.RegularSpinSoundModel));
            _gameStateMachine.RegularSpinToIdle.SetLazyAnimation(r => ActionPlanBuilder.BuildRegularLineAnimation(r.WinLines, r.ViewReels,_reelsGame.GameConfig.RegularSpinConfig, _reelsGame.GameEnvironment.RegularSpinSoundModel));
        }
    }
}
