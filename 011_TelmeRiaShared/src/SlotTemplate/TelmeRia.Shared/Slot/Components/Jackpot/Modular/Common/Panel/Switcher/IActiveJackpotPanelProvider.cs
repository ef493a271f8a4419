/*
 * Returns the string id of the active jackpot panel.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher
{
    public interface IActiveJackpotPanelProvider
    {
        string GetActivePanel();
    }
}
