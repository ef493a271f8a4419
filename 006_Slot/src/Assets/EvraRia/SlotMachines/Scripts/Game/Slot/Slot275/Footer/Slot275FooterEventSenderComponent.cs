/*
 * Sends the free-spin counter update for this slot and shifts the response values before
 * publishing: with 4 free spins listed and multiplier 0, UpdateCount gets 3 remaining, the total
 * unchanged and multiplier 1.
 */
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot275.Footer
{
  internal class Slot275FooterEventSenderComponent : FooterEventSenderComponent
  {
    private readonly IEventAggregator _eventAggregator;

    public Slot275FooterEventSenderComponent(IEventAggregator eventAggregator)
    {
      _eventAggregator = eventAggregator;
    }

    protected override void SendUpdateFreeSpinsCount(SpinResponse current, SpinResponse previous)
    {
      _eventAggregator.SendMessage(new UpdateCount(current.FreeSpins.Count - 1, current.TotalFreeSpins,
        current.IncreasingFreeSpinMultiplier + 1));
    }
  }
}
