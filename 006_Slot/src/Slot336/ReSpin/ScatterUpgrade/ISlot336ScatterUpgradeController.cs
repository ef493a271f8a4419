/*
 * Declares a check of whether any scatter has been upgraded.
 */
namespace TelmeRia.Slot.Slot.Slot336.ReSpin.ScatterUpgrade;

public interface ISlot336ScatterUpgradeController
{
    bool IsAnyScatterUpgraded();
}
