/*
 * Plays the character's miss animation after a spin that wins nothing. It handles the
 * parameterised exit of the Stop state, which passes in the current and previous responses.
 */
using System;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot290.Character.Component
{
    /// <summary>The character plays a miss when a base game or free spin stops without a win.</summary>
    public class Slot290CharacterMissComponent : SlotComponent
    {
        private readonly IStageHolder _stageHolder;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot290CharacterStateHolder _characterStateHolder;

        public Slot290CharacterMissComponent(IStageHolder stageHolder, IGameStateMachine<SpinResponse> stateMachine,
            Slot290CharacterStateHolder characterStateHolder)
        {
            _stageHolder = stageHolder;
            _stateMachine = stateMachine;
            _characterStateHolder = characterStateHolder;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetStop().ParamedExited += OnStop;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetStop().ParamedExited -= OnStop;
            base.Unsubscribe();
        }

        private async void OnStop(SpinResponse current, SpinResponse previous)
        {
            // Skips when there is no response, when there is any win, or when re-spins remain. For
            // example, WinAmount 0 with ReSpinCount 0 plays the miss, while WinAmount 0 with
            // ReSpinCount 3 does not.
            if (current == null || current.WinAmount > 0 || current.ReSpinCount > 0)
            {
                return;
            }

            // The handler is async void, so an OperationCanceledException from the current stage's
            // token is caught here rather than escaping. Other exceptions are not caught.
            try
            {
                await _characterStateHolder.ToBaseGameMissAsync(_stageHolder.CurrentStage.StageCancellationToken);
            }
            catch (OperationCanceledException)
            {
                //ignore
            }
        }
    }
}
