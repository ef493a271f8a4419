/*
 * Enables a panel by string id, either normally or as a static panel.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher
{
    public interface IActiveJackpotPanelController
    {
        void EnablePanel(string panelId);

        void EnableStaticPanel(string panelId);
    }
}
