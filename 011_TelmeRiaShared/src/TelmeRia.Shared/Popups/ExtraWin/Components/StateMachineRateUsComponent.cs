/*
 * Shows the rate-us prompt when the state machine enters its stop state and the current spin
 * response asks for it. The stop-state handler is attached in Subscribe and detached in
 * Unsubscribe. The handler first checks the response's rate status. ProcessRateUsAsync then skips
 * the prompt if the stage's cancellation was already requested, and ends quietly if the prompt
 * itself is cancelled.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot;
using TelmeRia.Slot.Components;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.ExtraWin.Components
{
    public class StateMachineRateUsComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly IStageHolder _stageHolder;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IRateUsManager _rateUsManager;

        public StateMachineRateUsComponent(IStageHolder stageHolder,
            IResponseProvider<SpinResponse> responseProvider, IRateUsManager rateUsManager,
            IGameStateMachine<SpinResponse> stm)
        {
            _stageHolder = stageHolder;
            _stm = stm;
            _responseProvider = responseProvider;
            _rateUsManager = rateUsManager;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            _stm.GetStop().Entered += CheckAndProcessRateUsAsync;
        }

        protected async void CheckAndProcessRateUsAsync()
        {
            var response = _responseProvider.Current;
            // Only the NeedToShow status leads to the prompt; any other status ends the handler.
            if (response.GetRateStatus() == RateStatus.NeedToShow)
            {
                await ProcessRateUsAsync();
            }
        }

        private async Task ProcessRateUsAsync()
        {
            try
            {
                // This check runs before the prompt starts, so no prompt opens on a stage whose
                // cancellation has already been requested.
                if (_stageHolder.CurrentStage.StageCancellationToken.IsCancellationRequested)
                    return;

                // A cancellation thrown while the prompt runs is caught below, and the call ends
                // without error.
                await _rateUsManager.ShowRateUsAsync();
            }
            catch (OperationCanceledException)
            {
                             
            }
        }
        
        public override void Unsubscribe()
        { 
            _stm.GetStop().Entered -= CheckAndProcessRateUsAsync;

            base.Unsubscribe();
        }
    }
}
