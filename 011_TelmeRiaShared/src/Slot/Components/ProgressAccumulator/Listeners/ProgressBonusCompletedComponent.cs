/*
 * When a SlotEvents.ProgressiveBonusCompleted message arrives, asks the injected progress
 * controller to reread its data and push it synchronously to its progress target.
 */
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Shared.Slot.Components.ProgressAccumulator.Listeners
{
    public class ProgressBonusCompletedComponent : ListenerSlotComponent, IListener<SlotEvents.ProgressiveBonusCompleted>
    {
        private readonly IProgressController _progressController;

        public ProgressBonusCompletedComponent(IProgressController progressController)
        {
            _progressController = progressController;
        }

        public void Handle(SlotEvents.ProgressiveBonusCompleted message)
        {
            _progressController.UpdateProgress();
        }
    }
}
