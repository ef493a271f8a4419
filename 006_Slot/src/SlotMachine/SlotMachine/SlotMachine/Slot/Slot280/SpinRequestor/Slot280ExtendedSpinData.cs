/*
 * Carries a Slot280 slot mode id as the game's extended spin data.
 */
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot280.SpinRequestor
{
    public class Slot280ExtendedSpinData: IExtendedSpinData
    {
        public int slotModeId { get; set; }
    }
}
