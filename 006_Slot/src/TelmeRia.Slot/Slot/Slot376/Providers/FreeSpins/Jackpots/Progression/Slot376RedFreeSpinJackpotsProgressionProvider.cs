/*
 * Wraps the server's list of red free-spin jackpot progression items in a progression model,
 * passing the list to the model constructor with no filtering, copying or null check here.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot376.Model.FreeSpins;
using TelmeRia.Slot.Slot.Slot376.Model.FreeSpins.RedFreeSpin.Progression;
using Monosyne.Utils.Extensions;

namespace TelmeRia.Slot.Slot.Slot376.Providers.FreeSpins.Jackpots.Progression;

public class Slot376RedFreeSpinJackpotsProgressionProvider : ISlot376RedFreeSpinJackpotsProgressionProvider
{
    public Slot376RedFreeSpinProgressionModel Convert(List<Slot376RedFreeSpinProgressionItem> jackpotProgressionsResponse)
    {
        return new Slot376RedFreeSpinProgressionModel(jackpotProgressionsResponse);
    }
}
