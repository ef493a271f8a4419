/*
 * Holds a settable list of free spin mode data and exposes the current and the previous mode.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot376.Model.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Providers
{
    public interface ISlot376FreeSpinsInfoProvider
    {
        List<Slot376FreeSpinsData> FreeSpinModes { get; set; }
        public Slot376FreeSpinsData GetCurrentMode();
        public Slot376FreeSpinsData GetPreviousMode();
    }
}
