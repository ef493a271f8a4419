/*
 * When a bonus ends, copies the bonus event's win amount into the current spin response as a long,
 * then asks the progress controller to update. The win is stored first, so it is already in place
 * when UpdateProgress runs.
 */
namespace TelmeRia.Slot.Slot.Slot326.Components
{
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
    using TelmeRia.Shared.Slot.Events;
    using TelmeRia.Slot.Components;
    using Slots.Common;
    public class Slot326ProgressiveBonusEndedComponent : ListenerSlotComponent, IListener<SlotEvents.BonusEnded>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IProgressController _progressController;
        
        public Slot326ProgressiveBonusEndedComponent(IResponseProvider<SpinResponse> responseProvider, IProgressController progressController)
        {
            _responseProvider = responseProvider;
            _progressController = progressController;
        }
        public void Handle(SlotEvents.BonusEnded message)
        {
            _responseProvider.Current.WinAmount = (long)message.WinAmount;
            _progressController.UpdateProgress();
        }
    }
}
