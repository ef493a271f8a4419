/*
 * On BonusEnded, adds the message's win amount to the current spin response's FreeSpinsAmount.
 * This happens only when the previous response had free spins and the current one has none.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Shared.Slot.Components.ProgressAccumulator.Listeners
{
    public class ProgressBonusEndedComponent : ListenerSlotComponent, IListener<SlotEvents.BonusEnded>
    {
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        public ProgressBonusEndedComponent(IResponseProvider<SpinResponse> spinResponseProvider)
        {
            _spinResponseProvider = spinResponseProvider;
        }


        public void Handle(SlotEvents.BonusEnded message)
        {
            // A null Previous turns the lifted comparison into false, so nothing is added.
            var existsFreeSpin = _spinResponseProvider.Previous?.FreeSpins.Count > 0 &&
                                 _spinResponseProvider.Current.FreeSpins.Count == 0;
            if (existsFreeSpin)
            {
                _spinResponseProvider.Current.FreeSpinsAmount += message.WinAmount;
            }
        }
    }
}
