using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot281
{
    /// <summary>
    /// When 281's external bonus game (won by a full accumulator) has finished, the accumulators' progress is read
    /// again (IProgressController), as the shared ProgressBonusCompletedComponent does for a progressive bonus:
    /// 281's bonus ends through the common bonus adapter, which tells BonusFinished. A guess from the name.
    /// </summary>
    public class Slot281ExternalBonusCompletedComponent : ListenerSlotComponent, IListener<SlotEvents.BonusFinished>
    {
        private readonly IProgressController _progressController;

        public Slot281ExternalBonusCompletedComponent(IProgressController progressController)
        {
            _progressController = progressController;
        }

        public void Handle(SlotEvents.BonusFinished message)
        {
            _progressController.UpdateProgress();
        }
    }
}
