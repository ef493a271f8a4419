/*
 * Kinds of promotion tooltip, from XP multiplier info through communication, followed by three
 * Vault2 tooltips: percentage, maxed out and indicator.
 */
namespace ZALVETIA.Common.Model.Tooltip
{
    public enum PromotionTooltipType
    {
        XpMultiplierInfo,
        Menu,
        StatusBoost,
        PromotionsGroup,
        SpecialBonusPromotionType,
        UserInboxPromotion,
        FriendsGift,
        ChallengeMaintenance,
        CommunicationTooltip,
        Vault2Percentage,
        Vault2MaxedOut,
        Vault2Indicator
    }
}
