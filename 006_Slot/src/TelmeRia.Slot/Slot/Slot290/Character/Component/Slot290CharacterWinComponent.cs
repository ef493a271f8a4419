/*
 * Moves the character into its base-game win state whenever a regular spin or a free spin state
 * exits. Subscribe attaches one handler to both Exited events, and Unsubscribe detaches them in
 * reverse order before calling the base. The handler awaits the transition with the current
 * stage's cancellation token and ignores cancellation.
 */
using System;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using Monosyne.Fsm;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot290.Character.Component
{
    public class Slot290CharacterWinComponent : SlotComponent
    {
        private readonly IStageHolder _stageHolder;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot290CharacterStateHolder _characterStateHolder;

        public Slot290CharacterWinComponent(IStageHolder stageHolder, IGameStateMachine<SpinResponse> stateMachine,
            Slot290CharacterStateHolder characterStateHolder)
        {
            _stageHolder = stageHolder;
            _stateMachine = stateMachine;
            _characterStateHolder = characterStateHolder;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetRegularSpin().Exited += OnRegularSpin;
            // Free spin exits use the same handler as regular spins, so both lead to the same
            // base-game win transition.
            _stateMachine.GetFreeSpin().Exited += OnRegularSpin;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetFreeSpin().Exited -= OnRegularSpin;
            _stateMachine.GetRegularSpin().Exited -= OnRegularSpin;
            base.Unsubscribe();
        }

        /// <summary>
        /// The token is read when the state exits, so cancelling that stage stops the transition
        /// without raising an error.
        /// </summary>
        private async void OnRegularSpin()
        {
            try
            {
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                await _characterStateHolder.ToBaseGameWinAsync(token);
            }
            catch (OperationCanceledException)
            {
                //ignore
            }
        }
    }
}
