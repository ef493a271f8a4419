/*
 * An item background is collected, not collected or hidden. Collected is 0 and the default.
 */
namespace ZALVETIA.Common.UI.UserInterface.RomanRiddle.GroupPages
{
    public enum ItemBackgroundStates
    {
        Collected,
        NotCollected,
        Hidden
    }
}
