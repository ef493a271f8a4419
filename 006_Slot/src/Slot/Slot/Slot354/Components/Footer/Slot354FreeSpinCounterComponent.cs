/*
 * Holds the game state machine and a Slot286 free-spin counter controller. OnSpin refreshes the
 * counter's current free-spin value through the controller's UpdateCurrentFreeSpins.
 */
using Monosyne.Events;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot354.Footer
{
    public class Slot354FreeSpinCounterComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot286FreeSpinsCounterController _counterController;

        public Slot354FreeSpinCounterComponent(IGameStateMachine<SpinResponse> stateMachine, Slot286FreeSpinsCounterController counterController)
        {
            _stateMachine = stateMachine;
            _counterController = counterController;
        }

        private void OnSpin(Event obj)
        {
            _counterController.UpdateCurrentFreeSpins();
        }
    }
}
