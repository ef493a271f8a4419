/*
 * Adapts the shared auto-spin listener by tracking whether respins are active and routing spin
 * input by that state. Respin Start and End events flip a flag. While the flag is set, spin
 * requests send a Skip event, the spin count is not updated, and no coins are charged. The
 * animation builders install plan factories on the state machine transitions. Each starts the
 * dancer action in parallel with the spin start and picks configs and sound models by auto or
 * regular mode.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Footer;
using Monosyne.Actions.Interval;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot94
{
    [System.Obsolete("Do not reuse slot 94 infra")]
    internal class Slot94AutoSpinGameLogicComponentListener : AutoSpinGameLogicComponentListener,
        IListener<Slot94ReSpinsEvents.Start>,
        IListener<Slot94ReSpinsEvents.End>
    {
        /// <summary>
        /// Set by the respin Start event and cleared by End; read by IsIdle, MaxLinesPressed
        /// handling, DoSpinAsync and UpdateCount.
        /// </summary>
        private bool _isRespins;
        private Slot94OrdinaryDancersComponent _dancersComponent;

        public Slot94AutoSpinGameLogicComponentListener(FooterComponent footerComponent, Slot94OrdinaryDancersComponent dancersComponent, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IStageHolder stageHolder) :
            base(footerComponent, faceliftFeatureChecker, gameSession, stageHolder)
        {
            _dancersComponent = dancersComponent;
        }

        protected override void CreateAutoSpinAnimation()
        {
            // Passed as a factory rather than a built plan; the auto-spin variant pairs the
            // regular spin config with the free-spin sound model.
            _gameStateMachine.IdleToMakeRequest.SetLazyAnimation(() => new ParallelInterval(_dancersComponent.DancerAction,
                ActionPlanBuilder.BuildStartSpinPlan(_reelsGame.GameConfig.RegularSpinConfig, _reelsGame.GameEnvironment.FreeSpinSoundModel, _reelsGame.GameConfig.AnticipationConfig)));
            
            _gameStateMachine.MakeRequestToStopRegularSpin.SetLazyAnimation((SpinResponse r) => 
                ActionPlanBuilder.CheckAnticipationsBehavior(r.ViewReels, _reelsGame.GameConfig.AnticipationConfig, _reelsGame.GameConfig.RegularSpinConfig, _reelsGame.GameEnvironment.FreeSpinSoundModel));
            // Win line presentation for auto spins uses the free-spin config, unlike the regular
            // variant below.
            _gameStateMachine.RegularSpinToIdle.SetLazyAnimation((SpinResponse r) => 
                ActionPlanBuilder.BuildAutoSpinsLineAnimation(r.WinLines, r.ViewReels, _reelsGame.GameConfig.FreeSpinConfig, _reelsGame.GameEnvironment.FreeSpinSoundModel));
        }

        protected override void CreateRegularSpinAnimation()
        {
            _gameStateMachine.IdleToMakeRequest.SetLazyAnimation(() => new ParallelInterval(_dancersComponent.DancerAction,
                ActionPlanBuilder.BuildStartSpinPlan(_reelsGame.GameConfig.RegularSpinConfig, _reelsGame.GameEnvironment.RegularSpinSoundModel, _reelsGame.GameConfig.AnticipationConfig)));
            
            _gameStateMachine.MakeRequestToStopRegularSpin.SetLazyAnimation((SpinResponse r) => 
                ActionPlanBuilder.CheckAnticipationsBehavior(r.ViewReels, _reelsGame.GameConfig.AnticipationConfig, _reelsGame.GameConfig.RegularSpinConfig, _reelsGame.GameEnvironment.RegularSpinSoundModel));
            _gameStateMachine.RegularSpinToIdle.SetLazyAnimation((SpinResponse r) => 
                ActionPlanBuilder.BuildRegularLineAnimation(r.WinLines, r.ViewReels, _reelsGame.GameConfig.RegularSpinConfig, _reelsGame.GameEnvironment.RegularSpinSoundModel));
        }

        /// <summary>
        /// Checks run in priority order: LAC mode, then the Stop state, then idle, then respins.
        /// For example, during respins the Skip event is sent and a spin is requested with false,
        /// while in free spins without respins only the spin is requested.
        /// </summary>
        public override async void Handle(MaxLinesPressed message)
        {
            try
            {
                if (IsLacActive)
                {
                    LACHandleMaxBetPressed(message.FooterType);
                    return;
                }

                if (_gameStateMachine.GetActiveState().Id == "Stop")
                {
                    ((IEventPublisher)MachineEnvironment.EventAggregator).SendMessageAsync<StopPressed>();
                    return;
                }

                if (IsIdle)
                {
                    await OnSpinAsync(StageHolder.CurrentStage.StageCancellationToken, true);
                    return;
                }
                else if (_isRespins)
                {
                    ((IEventPublisher)MachineEnvironment.EventAggregator).SendMessageAsync<Slot94ReSpinsEvents.Skip>();
                }

                await OnSpinAsync(StageHolder.CurrentStage.StageCancellationToken, false);
            }
            catch (OperationCanceledException) { }
        }

        /// <summary>
        /// Idle means neither in the FreeSpin state nor in respins; only idle spins check the
        /// balance and charge coins.
        /// </summary>
        private bool IsIdle => _gameStateMachine.GetActiveState().Id != "FreeSpin" && !_isRespins;

        protected override async Task DoSpinAsync(CancellationToken token)
        {
            if (IsIdle)
            {
                bool isBalanceEnough = await IsBalanceEnoughAsync(token, false);

                if (!isBalanceEnough)
                    return;

                // Charges the total feature value by adding its negative to the coins; this is
                // skipped when the balance check fails.
                GameSession.AddToCoinsFromSlot(-GameFeatureManager.TotalFeatureValue);
            }

            if (_isRespins)
            {
                ((IEventPublisher)MachineEnvironment.EventAggregator).SendMessageAsync<Slot94ReSpinsEvents.Skip>();
            }

            _reelsGame.DoSpin();
        }

        protected override void UpdateCount()
        {
            // Spin counting is left untouched while respins run.
            if (!_isRespins)
                base.UpdateCount();
        }
        
        public void Handle(Slot94ReSpinsEvents.Start message)
        {
            _isRespins = true;
        }

        public void Handle(Slot94ReSpinsEvents.End message)
        {
            _isRespins = false;
        }
    }
}
