
/*
 * Tooltip placements for odds disclosure, and a contract that exposes its holder node.
 */
namespace ZALVETIA.Common.UI.UserInterface.OddsDisclosure
{
    public enum OddsDisclosureTooltipPositions
    {
        Right,
        TopRight
    }

    public interface IOddsHolderUiControl
    {
        Monosyne.Scene.V3.ContainerNode OddsDisclosureHolder { get; }
    }

}
