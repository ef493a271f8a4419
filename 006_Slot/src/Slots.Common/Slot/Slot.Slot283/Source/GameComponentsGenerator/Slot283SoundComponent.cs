/*
 * Passes the state listener and three fixed sound names to the base auto-spins and free-spins
 * sound component, and keeps the state machine in a field.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon;


namespace TelmeRia.Slot.Slot.Slot283
{
    internal class Slot283SoundComponent: AutoSpinsFreeSpinsSoundComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public Slot283SoundComponent(SlotStateListenerComponent stateListener, IGameStateMachine<SpinResponse> stateMachine)
            : base(stateListener, "free_spins_bg", "reels_spin_1", "respin_background")
        {
            _stateMachine = stateMachine;
        }
    }
}
