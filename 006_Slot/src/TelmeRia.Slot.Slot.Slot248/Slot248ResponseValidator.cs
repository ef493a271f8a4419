/*
 * Compares each spin response with the previous one. It cancels the slot by sending SlotCanceled
 * when the response ends the respins and carries no wheel feature.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Slot.Slot270.ResponseValidator;
using TelmeRia.Shared.Slot.Events;
using Monosyne.Ext;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot248
{
    public class Slot248ResponseValidator : IResponseValidator
    {
        private readonly IActivityReSpinDetector _respinsDetector;
        private readonly IEventAggregator _eventAggregator;

        public Slot248ResponseValidator(IActivityReSpinDetector respinsDetector, IEventAggregator eventAggregator) 
        {
            _respinsDetector = respinsDetector;
            _eventAggregator = eventAggregator;
        }
        
        public void Validate(SpinResponse current, SpinResponse previous)
        {
            // Both conditions are needed: a last respin that comes with a wheel feature does not
            // send the cancel message.
            if (_respinsDetector.IsLastReSpin(current, previous) 
                && current.GetWheelFeature().IsNullOrEmpty())
            {
                _eventAggregator.SendMessage<SlotEvents.SlotCanceled>();
            }
        }
    }
}
