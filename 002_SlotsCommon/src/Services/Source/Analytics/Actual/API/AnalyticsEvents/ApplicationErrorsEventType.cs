/*
 * Lists the kinds of application error reported to analytics. Members up to
 * UpgradeButtonInitializingError have explicit numbers from 0 to 13, and the later members are
 * numbered implicitly.
 */
namespace Slots.Common.Analytics.EventStreaming
{
    public enum ApplicationErrorsEventType
    {
        RemoteAssetsPackageError = 0,
        RemoteAssetsPackageMissing = 1,
        RemoteAssetsMapInvalid = 2,
        RemoteAssetsMapDownloadingError = 3,
        JackpotUpdateInvalidOperation = 4,
        CollectGiftFailed = 5,
        GiftSendFailed = 6,
        DailyBonusCollectFailed = 7,
        DailyBonusFriendsCalcFailed = 8,
        BonusGameLoadingFailed = 9,
        SlotLoadingFailed = 10,
        SlotBoardsGamesConfigError = 11,
        SlotLoadingWarning = 12,
        UpgradeButtonInitializingError = 13,
        /// <summary>
        /// From here on the values are implicit, 14 through 18 in order:
        /// LocalNotificationScheduleFailed is 14 and SlotEventStuck is 18. Inserting a member above
        /// any of them shifts every later number.
        /// </summary>
        LocalNotificationScheduleFailed,
        DynamicAssetsContentError,
        DynamicAssetsConfigError,
        OpenRatePageError,
        SlotEventStuck
    }
}
