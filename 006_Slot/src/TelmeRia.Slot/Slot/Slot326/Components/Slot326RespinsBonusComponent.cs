/*
 * Adds the respins won in a bonus to the current spin response's ReSpinCount.
 */
namespace TelmeRia.Slot.Slot.Slot326.Components
{
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.Events;
    using TelmeRia.Slot.Components;
    using Slots.Common;
    public class Slot326RespinsBonusComponent : ListenerSlotComponent, IListener<SlotEvents.BonusRespinsWon>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot326RespinsBonusComponent(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }
        
        public void Handle(SlotEvents.BonusRespinsWon message)
        {
            // A null Previous makes this comparison false, so nothing is added. Respins won while
            // the previous response still had respins are not added either.
            if (_responseProvider.Previous?.ReSpinCount == 0)
            {
                _responseProvider.Current.ReSpinCount += message.RespinsAmount;
            }
        }
    }
}
