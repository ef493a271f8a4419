/*
 * Converts a jackpot response, which maps string keys to lists of ints, into the red free spin
 * jackpots model.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot376.Model.FreeSpins.RedFreeSpin.Jackpots;

namespace TelmeRia.Slot.Slot.Slot376.Providers.FreeSpins.Jackpots.Items
{
    public interface ISlot376RedFreeSpinJackpotItemsProvider
    {
        Slot376RedFreeSpinJackpotsModel Convert(Dictionary<string, List<int>> jackpotsResponse);
    }
}
