/*
 * Collectibles top panel states; Hidden is zero, so it is the default.
 */
namespace ZALVETIA.Common.Model.Collectibles.Enums
{
    public enum CollectiblesTopPanelState
    {
        Hidden,
        Enabled,
        Disabled,
        Timer
    }
}
