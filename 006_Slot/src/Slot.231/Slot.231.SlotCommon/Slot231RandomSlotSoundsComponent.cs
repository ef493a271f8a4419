/*
 * Narrows the random slot sounds for Slot 231 so that they can run only when the current response
 * has no free spins.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;

#nullable enable
namespace TelmeRia.Slot.Slot.Slot231
{
    internal class Slot231RandomSlotSoundsComponent: RandomSlotSoundsComponent
    {
        public Slot231RandomSlotSoundsComponent(ISlotSceneProvider slotSceneProvider, IGameStateMachine<SpinResponse> stateMachine, bool isMultipler = false): base(slotSceneProvider, stateMachine, isMultipler)
        {
        }

        protected override bool CanRun(SpinResponse? current, SpinResponse? previous)
        {
            // The base check runs first, and && short-circuits, so current and its FreeSpins are
            // dereferenced only once the base has allowed the run.
            return base.CanRun(current, previous) && current!.FreeSpins!.Count == 0;
        }
    }
}
