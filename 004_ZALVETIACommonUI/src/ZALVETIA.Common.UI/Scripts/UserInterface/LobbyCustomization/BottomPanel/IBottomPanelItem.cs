/*
 * Lifecycle calls that every bottom-panel element answers in its own way.
 */
namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.BottomPanel
{
    public interface IBottomPanelItem
    {
        void Intro();

        void Outro();

        void Static();

        void Empty();
    }
}
