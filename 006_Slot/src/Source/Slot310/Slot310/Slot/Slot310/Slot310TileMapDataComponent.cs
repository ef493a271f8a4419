/*
 * Asks the tile-map data controller to update the map with movement data each time the spin state
 * machine leaves its MakeRequest state. Subscribe and Unsubscribe walk the same root transitions
 * and attach or detach the same handler. With no state machine the transition list is empty and
 * nothing is hooked.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using Monosyne.Components;
using Monosyne.Events;

namespace TelmeRia.Slot.Slot.Slot310.Map.Data
{
    public class Slot310TileMapDataComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly ITileMapDataController _dataController;


        public Slot310TileMapDataComponent(IGameStateMachine<SpinResponse> stm, ITileMapDataController dataController)
        {
            _stm = stm;
            _dataController = dataController;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Only the root machine's own transitions are scanned, so a MakeRequest state nested
            // deeper would not be hooked.
            foreach (var transition in MakeRequestTransitions())
            {
                transition.Triggered += OnMakeRequestExited;
            }
        }

        public override void Unsubscribe()
        {
            foreach (var transition in MakeRequestTransitions())
            {
                transition.Triggered -= OnMakeRequestExited;
            }

            // The base class unsubscribes last, the reverse of Subscribe's order.
            base.Unsubscribe();
        }

        // the transitions that leave MakeRequest with the spin's response (the spin's walk is read from it)
        private IEnumerable<Monosyne.Fsm.AbstractTransition> MakeRequestTransitions() =>
            _stm?.Root.Transitions.Where(transition => transition.Source?.Id == "MakeRequest") ?? Enumerable.Empty<Monosyne.Fsm.AbstractTransition>();

        /// <summary>
        /// The event itself is not read; the controller fetches its own data.
        /// </summary>
        private void OnMakeRequestExited(Event e)
        {
            _dataController.UpdateTileMapWithMovementData();
        }
    }
}
