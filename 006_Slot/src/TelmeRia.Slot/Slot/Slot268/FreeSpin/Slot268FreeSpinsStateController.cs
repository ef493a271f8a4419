/*
 * On entering the free spin state, plays the falling wilds action built by
 * Slot268FallingWildsController.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;

namespace TelmeRia.Slot.Slot.Slot268.FreeSpin
{
    /// <summary>The "FreeSpin" state: the wilds fall onto their reels.</summary>
    public class Slot268FreeSpinsStateController : StateMachineStateControllerBase
    {
        private readonly Slot268FallingWildsController _fallingWildsController;

        protected override string StateName => "FreeSpin";

        public Slot268FreeSpinsStateController(Slot268FallingWildsController fallingWildsController)
        {
            _fallingWildsController = fallingWildsController;
        }

        internal override AbstractIntervalAction GetStateEnterAction()
        {
            // GetAction is passed as a method, not called here. The wilds are therefore looked up
            // from the response current when LazyAction asks for it.
            return new LazyAction(_fallingWildsController.GetAction);
        }
    }
}
