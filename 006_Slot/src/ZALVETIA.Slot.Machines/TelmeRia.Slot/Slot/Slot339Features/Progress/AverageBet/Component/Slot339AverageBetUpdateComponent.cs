/*
 * Keeps the average-bet indicator current by refreshing it whenever the game state machine enters
 * its stop state. The handler is attached in Subscribe and detached in Unsubscribe, so refreshes
 * happen only while the component is subscribed.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot339.Progress.AverageBet.Controller;

namespace TelmeRia.Slot.Slot.Slot339.Progress.AverageBet.Component
{
    public class Slot339AverageBetUpdateComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly ISlot339AverageBetIndicatorController _averageBetIndicatorController;

        public Slot339AverageBetUpdateComponent(
            IGameStateMachine<SpinResponse> stateMachine,
            ISlot339AverageBetIndicatorController averageBetIndicatorController)
        {
            _stateMachine = stateMachine;
            _averageBetIndicatorController = averageBetIndicatorController;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            // A named method is used so the same delegate can be removed later; each entry into
            // the stop state triggers one refresh.
            _stateMachine.GetStop().Entered += UpdateAverageBet;
        }

        public override void Unsubscribe()
        {
            // Detached before base cleanup, mirroring Subscribe in reverse; GetStop is called
            // again here, so removal relies on it returning the state the handler was added to.
            _stateMachine.GetStop().Entered -= UpdateAverageBet;

            base.Unsubscribe();
        }

        private void UpdateAverageBet()
        {
            _averageBetIndicatorController.UpdateAverageBet();
        }
    }
}
