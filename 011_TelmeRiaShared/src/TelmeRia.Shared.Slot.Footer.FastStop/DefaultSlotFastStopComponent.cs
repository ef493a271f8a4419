/*
 * Clears the shared stop-pressed flag each time the game state machine enters a free spin or
 * regular spin state, so a stop press from an earlier spin does not carry into the next one.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.Footer.FastStop
{
    public class DefaultSlotFastStopComponent : SlotComponent
    {
        private readonly DefaultSlotStopPressedProvider _pressedProvider;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;

        public DefaultSlotFastStopComponent(IGameStateMachine<SpinResponse> gameStateMachine, DefaultSlotStopPressedProvider pressedProvider)
        {
            _gameStateMachine = gameStateMachine;
            _pressedProvider = pressedProvider;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _gameStateMachine.GetFreeSpin().Entered += SetStopped;
            _gameStateMachine.GetRegularSpin().Entered += SetStopped;
        }

        /// <summary>
        /// This detaches from the states returned by the same getters, so they must return the same
        /// state objects as at Subscribe for the handlers to be removed.
        /// </summary>
        public override void Unsubscribe()
        {
            base.Unsubscribe();
            _gameStateMachine.GetFreeSpin().Entered -= SetStopped;
            _gameStateMachine.GetRegularSpin().Entered -= SetStopped;
        }

        private void SetStopped()
        {
            // Reset stop pressed flag
            _pressedProvider.HasStopPressed = false;
        }
    }
}
