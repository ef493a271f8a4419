/*
 * Converts the list of red free spin progression items from the response into the red free spin
 * progression model.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot376.Model.FreeSpins.RedFreeSpin.Progression;

namespace TelmeRia.Slot.Slot.Slot376.Providers.FreeSpins.Jackpots.Progression
{
    public interface ISlot376RedFreeSpinJackpotsProgressionProvider
    {
        Slot376RedFreeSpinProgressionModel Convert(List<Slot376RedFreeSpinProgressionItem> jackpotProgressionsResponse);
    }
}
