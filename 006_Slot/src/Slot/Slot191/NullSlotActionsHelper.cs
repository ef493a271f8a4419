/*
 * Implements the slot actions helper with no behavior: initialization and deinitialization do
 * nothing, and both reel-moving hooks return an already completed task, so awaiting callers
 * continue at once.
 */
using TelmeRia.Slot.Slot.Slot124;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot191
{
    public class NullSlotActionsHelper : ISlotActionsHelper
    {
        public void Initialize(ContainerNode gameScene, ContainerNode soundScene)
        {
        }

        public void Deinitialize()
        {
        }

        public Task ExecuteActionsBeforeReelsMovingAsync(IEnumerable<int> reels) => Task.CompletedTask;

        public Task ExecuteActionsAfterReelsMovingAsync(IEnumerable<int> reels) => Task.CompletedTask;
    }
}
