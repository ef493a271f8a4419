/*
 * Declares conversion of a server scatter upgrade DTO into the re-spin scatters update model.
 */
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Model.ReSpin;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.ScatterUpgrade;

public interface ISlot336ScatterUpgradeProvider
{
    Slot336ReSpinScattersUpdateModel Convert(Slot336ScatterUpgradeDto scatterUpgradeDto);
}
