/*
 * Slot component whose free-spin handler sends the current response's free-spins win to the win
 * box as an animated update. The amount is floored to a whole number, and the update runs under
 * the current stage's cancellation token.
 */
using System;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using Monosyne.Events;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.WinBox
{
    [Transient]
    public class Slot310FreeSpinsWinPanelAnimationComponent : SlotComponent
    {
        private readonly IStageHolder _stageHolder;
        private readonly ISlot310FreeSpinsWinBoxController _winBoxController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        
        public Slot310FreeSpinsWinPanelAnimationComponent(
            IStageHolder stageHolder,
            ISlot310FreeSpinsWinBoxController winBoxController,
            IResponseProvider<SpinResponse> responseProvider,
            IGameStateMachine<SpinResponse> stateMachine)
        {
            _stageHolder = stageHolder;
            _winBoxController = winBoxController;
            _responseProvider = responseProvider;
            _stateMachine = stateMachine;
        }

        private void OnFreeSpin(Event obj)
        {
            // The task from SetWinAsync is not awaited, so the handler returns while the animation
            // runs. Math.Floor drops the fraction: 12.7 is sent as 12.
            _winBoxController.SetWinAsync((long) Math.Floor(_responseProvider.Current.FreeSpinsAmount), _stageHolder.CurrentStage.StageCancellationToken);
        }
    }
}
