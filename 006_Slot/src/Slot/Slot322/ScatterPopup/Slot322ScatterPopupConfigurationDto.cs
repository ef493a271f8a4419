/*
 * Scatter popup configuration that also carries the free spins count to display.
 */
using TelmeRia.Slot.ScatterGameSelector;

namespace TelmeRia.Slot.Slot.Slot322.ScatterPopup
{
    public class Slot322ScatterPopupConfigurationDto : ScatterPopupConfigurationDto
    {
        public int FreeSpinsCount;
    }
}
