/*
 * When a SlotEvents.BonusCanceled message arrives, asks the injected progress controller to reread
 * its data and push it synchronously to its progress target.
 */
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Shared.Slot.Components.ProgressAccumulator.Listeners
{
    public class ProgressBonusCanceledComponent : ListenerSlotComponent, IListener<SlotEvents.BonusCanceled>
    {
        private readonly IProgressController _progressController;

        public ProgressBonusCanceledComponent(IProgressController progressController)
        {
            _progressController = progressController;
        }

        public void Handle(SlotEvents.BonusCanceled message)
        {
            _progressController.UpdateProgress();
        }
    }
}
