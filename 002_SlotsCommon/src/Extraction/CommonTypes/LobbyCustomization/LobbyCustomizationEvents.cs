/*
 * Event name strings for lobby customization: launching the high limit room, launching extra fun,
 * launching the bonus center, and the bonus center having opened.
 */
namespace Slots.Common.LobbyCustomization
{
    public static class LobbyCustomizationEvents {
        public const string LaunchHighLimitRoom = "launchHighLimitRoom";
        public const string LaunchExtraFun = "launchExtraFun";
        public const string LaunchBonusCenter = "launchBonusCenter";
        public const string BonusCenterOpened = "bonusCenterOpened";
    }
}
