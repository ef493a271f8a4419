/*
 * A factory for parts of a machine's left side panel. It returns the panel itself for a given game
 * orientation, and two kinds of feature switch button, with groups and without. Only the button
 * calls take a stage cancellation token.
 */
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Contests.Panels;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Contests.MachineLeftSideInteractivePanel.PanelObjects
{
    public interface ISlotSidePanelManagerFactory
    {
        Task<LeftSideInteractivePanelUiControl> GetLeftSidePanel(GameOrientation orientation);

        Task<LeftSidePanelFeaturesSwitchButton> GetFeatureSwitchButtonAsync(System.Threading.CancellationToken stageCancellationToken);

        Task<LeftSidePanelFeaturesSwitchButtonWithGroupsUiControl> GetFeatureSwitchButtonWithGroupsAsync(System.Threading.CancellationToken stageCancellationToken);
    }
}
