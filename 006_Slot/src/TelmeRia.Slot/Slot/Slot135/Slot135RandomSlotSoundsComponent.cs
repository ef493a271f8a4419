/*
 * Plays random slot sounds for game 135 under the base component's conditions, but never while the
 * current spin response reports a nonzero respin count.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot135
{
    internal class Slot135RandomSlotSoundsComponent : RandomSlotSoundsComponent
    {
        public Slot135RandomSlotSoundsComponent(ISlotSceneProvider slotSceneProvider,
            IGameStateMachine<SpinResponse> stateMachine, bool isMultipler = false)
            : base(slotSceneProvider, stateMachine, isMultipler)
        {

        }

        protected override bool CanRun(SpinResponse current, SpinResponse previous)
        {
            // Both checks must pass, and the respin count is read only when the base check
            // succeeds.
            return base.CanRun(current, previous) && current.ReSpinCount == 0;
        }
    }
}
