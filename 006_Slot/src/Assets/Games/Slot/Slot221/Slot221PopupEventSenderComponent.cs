/*
 * Treats a spin as starting free spins only when the current response is a FREE_SPINS scatter.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;
namespace TelmeRia.Slot.Slot.Slot221
{
  internal class Slot221PopupEventSenderComponent : PopupEventSenderComponent
  {
    protected override bool IsStartFreeSpins(SpinResponse current, SpinResponse previous)
    {
      return current.IsScatter && current.ScatterType == "FREE_SPINS";
    }
  }
}
