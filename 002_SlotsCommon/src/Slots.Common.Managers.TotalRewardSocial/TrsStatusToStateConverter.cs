/*
 * Maps each Total Rewards tier to the lowercase state name used by the scene, as an extension
 * method. For example, TrsStatusType.RoyalDiamond.ToStateString() gives "royal_diamond".
 */
namespace Slots.Common.Managers.TotalRewardSocial
{
    /// <summary>
    /// The scene state that shows a Total Rewards status (tier): "bronze" ... "royal_diamond", "black_diamond".
    /// </summary>
    public static class TrsStatusToStateConverter
    {
        public static string ToStateString(this TrsStatusType status)
        {
            switch (status)
            {
                case TrsStatusType.Bronze:
                    return "bronze";
                case TrsStatusType.Silver:
                    return "silver";
                case TrsStatusType.Gold:
                    return "gold";
                case TrsStatusType.Platinum:
                    return "platinum";
                case TrsStatusType.Diamond:
                    return "diamond";
                case TrsStatusType.RoyalDiamond:
                    return "royal_diamond";
                case TrsStatusType.BlackDiamond:
                    return "black_diamond";
                default:
                    // Any value other than the seven listed tiers yields an empty string rather
                    // than throwing.
                    return string.Empty;
            }
        }
    }
}
