/*
 * Instance caps for lobby customization elements, plus the parameter key "asset". The cap of 1500
 * slot overlays is five times the cap of 300 slot instances. Every other element type is capped
 * between 3 and 20.
 */
namespace Slots.Common.LobbyCustomization {
    public static class LobbyCustomizationConstants {
        public const int MaxSlotOverlays = 1500;
        public const int MaxSlotInstances = 300;
        public const int MaxBigSlotInstances = 3;
        public const int MaxMcaInstances = 5;
        public const int MaxSubscriptionInstances = 14;
        public const int MaxNotificationBubbleInstances = 20;
        public const int MaxExtraFunIconInstances = 10;
        public const int MaxBonusCenterIconInstances = 10;
        public const int MaxPlaylistInstances = 10;
        public const int MaxSlotFrameInstances = 5;
        public const int MaxLimitedTimeSlotInstances = 15;
        public const int MaxPromoSlotInstances = 15;
        public const int MaxSlotGroups = 8;
        public const int MaxVerticalMenuItemInstances = 3;
        public const int MaxWalkthroughPagesInstances = 6;
        public const string AssetParameterKey = "asset";
    }
}
