/*
 * Declares a free spins indicator that updates its indicators and shows or hides its panel.
 */
namespace TelmeRia.Slot.Slot.Slot339.FreeSpins.Indicator;

public interface IFreeSpinsIndicator
{
    void UpdateIndicators();
    void ShowPanel();
    void HidePanel();
}
