/*
 * Lets callers wait until the free-spins component reports the slot ready. SlotSwitching returns
 * at once when the slot is already ready. Otherwise it replaces the completion source and awaits
 * it, and the OnSlotReady event completes the current source.
 */
using System;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot143.SlotSwitching
{
    internal class Slot143SwitchingHelper
    {
        public Slot143FreeSpinsComponent FreeSpinsComponent { get; }
        public TaskCompletionSource<bool> SlotReadyTask = new TaskCompletionSource<bool>();

        public Slot143SwitchingHelper(Slot143FreeSpinsComponent freeSpinsComponent)
        {
            FreeSpinsComponent = freeSpinsComponent;
            // TrySetResult tolerates repeated ready events on a source that has already completed.
            FreeSpinsComponent.OnSlotReady += () => SlotReadyTask.TrySetResult(true);
        }

        public async Task SlotSwitching()
        {
            if (FreeSpinsComponent.IsSlotReady)
            {
                return;
            }

            SlotReadyTask = new TaskCompletionSource<bool>();
            await Task.WhenAll(SlotReadyTask.Task);
        }
    }
}
