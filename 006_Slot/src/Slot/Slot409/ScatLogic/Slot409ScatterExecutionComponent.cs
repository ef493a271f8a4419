/*
 * A slot component that holds the game state machine and the scatter execution controller, and can
 * forward an event to the controller's fire-and-forget scatter process.
 */
using Monosyne.Events;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot409.ScatLogic
{
    public class Slot409ScatterExecutionComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly Slot409ScatterExecutionController _scatterExecutionController;

        public Slot409ScatterExecutionComponent(IGameStateMachine<SpinResponse> stm,
            Slot409ScatterExecutionController scatterExecutionController)
        {
            _stm = stm;
            _scatterExecutionController = scatterExecutionController;
        }

        /// <summary>
        /// The event argument is ignored; the call only starts the controller's synchronous
        /// ExecuteScatProcess.
        /// </summary>
        private void ExecuteScatProcess(Event e)
        {
            _scatterExecutionController.ExecuteScatProcess();
        }
    }
}
