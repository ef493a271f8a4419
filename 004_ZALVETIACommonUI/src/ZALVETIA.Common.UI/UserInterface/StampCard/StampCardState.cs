/*
 * Four stamp card states in the order Empty, Shown, Anim, Coins. Empty is 0 and the default.
 */
namespace ZALVETIA.Common.UI.UserInterface.StampCard
{
    public enum StampCardState
    {
        Empty,
        Shown,
        Anim,
        Coins
    }
}
