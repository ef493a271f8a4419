/*
 * Colour variants for reward display; Light is value 0 and the default.
 */
namespace ZALVETIA.Common.UI.Model.Reward
{
    public enum RewardColorMode
    {
        Light,
        Dark,
        Brown,
        Empty,
    }
}
