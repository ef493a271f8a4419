/*
 * Bonus center settings: a 500 ms auto-show trigger delay, plus the parameter names for display on
 * login, the coins animation intro, and its cooldown in milliseconds.
 */
namespace Slots.Common.LobbyCustomization
{
    public static class BonusCenterConstants {
        public const int AutoShowTriggerDelayMs = 500;
        public const string DisplayOnLoginParameterName = "displayOnLogin";
        public const string DisplayCoinsAnimationIntroParameterName = "displayCoinsAnimationIntro";
        public const string CoinsAnimationCooldownMsParameterName = "coinsAnimationCooldownMs";
    }
}
