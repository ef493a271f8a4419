/*
 * Caps for the generic album: summary pages, each card kind on a summary page, sets on the joker
 * popup, power items and history entries.
 */
namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.Models
{
    public static class GenericAlbumConstants
    {
        public const int MaxSummaryPages = 3;
        public const int MaxAceCardsOnSummaryPage = 1;
        public const int MaxCardsOnSummaryPage = 5;
        public const int MaxArchivesCardsOnSummaryPage = 1;
        public const int MaxSetsOnJokerPopup = 3;
        public const int MaxPowerItemsCount = 20;
        public const int MaxHistoryItemsCount = 10;
    }
}
