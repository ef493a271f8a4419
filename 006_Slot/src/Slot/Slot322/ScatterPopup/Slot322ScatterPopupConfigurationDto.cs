using TelmeRia.Slot.ScatterGameSelector;
using TelmeRia.Slot.Slot.Slot322.SymbolsAndRg;

namespace TelmeRia.Slot.Slot.Slot322.ScatterPopup
{
    public class Slot322ScatterPopupConfigurationDto : ScatterPopupConfigurationDto
    {
        public int FreeSpinsCount;
    }
}
