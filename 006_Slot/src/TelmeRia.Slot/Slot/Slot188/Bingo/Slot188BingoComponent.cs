/*
 * Creates a bingo controller only when the slot scene holds a "bingo" node. On every stop of the
 * state machine, it passes the controller the last bingo ticket of the current response.
 * Initialize builds a helper from the event aggregator, the config and the environment's
 * cancellation token, then builds the controller. Subscribe and Unsubscribe attach and detach the
 * Stop handler as a pair.
 */
using System.Linq;
using Monosyne.Scene.V3;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.Slot.Slot188.Bingo
{
    /// <summary>
    /// Slot 188's bingo ticket: a BingoController on the slot scene's "bingo" node (when the scene holds it) shows the
    /// ticket that each stopped spin's response carries (its "BINGO" feature).
    /// </summary>
    internal class Slot188BingoComponent : EnvironmentComponent
    {
        private const string BingoId = "bingo";

        private readonly Slot188Config _config;
        private BingoController _controller;

        public Slot188BingoComponent(Slot188Config config)
        {
            _config = config;
        }

        public override void Initialize()
        {
            base.Initialize();
            // With no scene or no bingo node, the controller stays null, and the stop handler then
            // does nothing.
            if (MachineEnvironment.SlotScene?.FindById<ControlNode>(BingoId) == null)
            {
                return;
            }

            var helper = new BingoHelper(MachineEnvironment.EventAggregator, _config, MachineEnvironment.CancellationTokenSource.Token);
            _controller = new BingoController(MachineEnvironment, _config, helper);
            _controller.Initialize();
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.Stop.ParamedEntered += OnStopEntered;
        }

        public override void Unsubscribe()
        {
            // Skips detaching when there is no state machine.
            if (GameStateMachine != null)
            {
                GameStateMachine.Stop.ParamedEntered -= OnStopEntered;
            }

            base.Unsubscribe();
        }

        private void OnStopEntered(SpinResponse current, SpinResponse previous)
        {
            // Only the last ticket of the response is shown. A response with no ticket leaves the
            // current ticket as it was.
            var ticket = current?.GetBingoTickets()?.LastOrDefault();
            if (_controller != null && ticket != null)
            {
                _controller.UpdateTicket(ticket);
            }
        }
    }
}
