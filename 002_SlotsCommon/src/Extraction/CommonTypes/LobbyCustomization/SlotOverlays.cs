/*
 * Overlay type keys held as exact strings with mixed casing, such as snake case coming_soon beside
 * Pascal case DownloadBtn. Several values do not follow their constant names: New is new_machine,
 * HighLimit is high_limit_room, DownloadButton is DownloadBtn and DownloadProgress is Downloading.
 * Compare against the string values, not the constant names.
 */
namespace Slots.Common.LobbyCustomization {
    public static class SlotOverlays {
        public const string Ace = "Ace";
        public const string ReelTravelers = "ReelTravelers";
        public const string ComingSoon = "coming_soon";
        public const string DownloadButton = "DownloadBtn";
        public const string DownloadProgress = "Downloading";
        public const string EliteOnly = "elite_only";
        public const string New = "new_machine";
        public const string HighLimit = "high_limit_room";
        public const string Locked = "Locked";
        public const string LockedTooltip = "LockedTooltip";
        public const string Maintenance = "Maintenance";
        public const string Jackpot = "Jackpot";
        public const string LastChance = "last_chance";
        public const string LimitedTime = "limited_time";
        public const string Promo = "promo";
        public const string PuzzleBonus = "puzzle_bonus";
        public const string PowerPlay = "PowerPlay";
        public const string Top10 = "Top10";

        /// <summary>
        /// SlotId is a key kept apart from the overlay type names above.
        /// </summary>
        public const string SlotId = "SlotId";

        /// <summary>
        /// Slot icon layer keys, all in Pascal case and matching their constant names.
        /// </summary>
        public const string SlotIconBackground = "SlotIconBackground";
        public const string SlotIconIdle = "SlotIconIdle";
        public const string SlotIconShadow = "SlotIconShadow";
        public const string SlotIconDefaultBackground = "SlotIconDefaultBackground";
    }
}
