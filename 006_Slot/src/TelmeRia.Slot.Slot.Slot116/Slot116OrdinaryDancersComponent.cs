/*
 * Reuses slot 94's regular-spin dancers component unchanged for machine 116, passing its event
 * aggregator and spin-response state machine straight to the base.
 */
using Slots.Common;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot94;

namespace TelmeRia.Slot.Slot.Slot116
{
    /// <summary>Machine 116's dancer of the regular spins: slot 94's.</summary>
    public class Slot116OrdinaryDancersComponent : Slot94OrdinaryDancersComponent
    {
        public Slot116OrdinaryDancersComponent(IEventAggregator eventAggregator, IGameStateMachine<SpinResponse> stateMachine) : base(eventAggregator, stateMachine)
        {
        }
    }
}
