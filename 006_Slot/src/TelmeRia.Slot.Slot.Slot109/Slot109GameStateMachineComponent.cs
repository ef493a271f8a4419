/*
 * Starts the shared game state machine from the start-game response. The network response is first
 * converted to the core model; the response processor then sets the spin mode and rewrites icons
 * on both the initial reels and the current view reels. The state machine is registered with the
 * slot state before DoStart receives the spin response.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot109.Response;
using TelmeRia.Slot.SlotCommon.GameStateMachine;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot109
{
    internal class Slot109GameStateMachineComponent : NewGameStateMachineComponent
    {
        private readonly Slot109ResponseProcessor _responseProcessor;

        public Slot109GameStateMachineComponent(
            IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse> gameStateMachine,
            Slot109ResponseProcessor responseProcessor)
            : base(gameStateMachine)
        {
            _responseProcessor = responseProcessor;
        }
        
        protected override void StartStateMachine()
        {
            var gameResponse = _respConverter.Convert<Slots.Common.API.Model.Machine.StartGameResponse, TelmeRia.Core.ReelNetAPI.StartGameResponse>(_responseWrapper.GameResponse);
            _responseProcessor.SetSpinsMode(gameResponse.SpinResponse);
            _responseProcessor.ChangeIcons(gameResponse.InitialReels);
            _responseProcessor.ChangeIcons(gameResponse.SpinResponse.ViewReels);
            _slotState.SetStateMachine(_gameStateMachine);
            _gameStateMachine.DoStart(gameResponse.SpinResponse);
        }
    }
}
