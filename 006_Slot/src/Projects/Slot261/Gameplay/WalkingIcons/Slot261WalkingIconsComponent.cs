/*
 * Clears all walking icons whenever the state machine begins entering the free-spin state or the
 * end-of-free-spins state. Subscribe and Unsubscribe attach and detach the same handler on both
 * states.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Slot.Components;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot261.WalkingIcons
{
    public class Slot261WalkingIconsComponent : SlotComponent
    {
        private readonly IWalkingIconsController _iconsController;
        private readonly IList<BaseState> _states = new List<BaseState>();

        public Slot261WalkingIconsComponent(
            IWalkingIconsController iconsController,
            IGameStateMachine<SpinResponse> stm)
        {
            _iconsController = iconsController;

            // The two states are fixed at construction. Subscribe and Unsubscribe walk this same
            // list, so each handler is removed exactly as it was added.
            _states.Add(stm.GetFreeSpin());
            _states.Add(stm.GetEndOfFreeSpins());
        }

        public override void Subscribe()
        {
            base.Subscribe();
            
            foreach (var state in _states)
            {
                state.Entering += OnStateEntered;
            }
        }

        public override void Unsubscribe()
        {
            foreach (var state in _states)
            {
                state.Entering -= OnStateEntered;
            }
            
            base.Unsubscribe();
        }

        private void OnStateEntered()
        {
            _iconsController.RemoveIcons();
        }
    }
}
