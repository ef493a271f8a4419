/*
 * Reward icon sizes; Normal is value 0 and the default.
 */
namespace ZALVETIA.Common.UI.Model.Reward
{
    public enum RewardIconSizeTypes
    {
        Normal,
        Mini
    }
}
