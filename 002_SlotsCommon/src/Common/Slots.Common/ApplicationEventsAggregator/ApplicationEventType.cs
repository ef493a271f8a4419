/*
 * Lists the application moments that IApplicationEventsAggregator.RaiseEvent can be told about.
 * They range from login and purchases to lobby returns, challenge completions, and feature screens
 * opening or closing. No member has an explicit value, so each member's number is its position in
 * the list, and inserting or reordering members changes the numbers of the members after it.
 */
namespace Slots.Common.ApplicationEventsAggregator
{
    public enum ApplicationEventType
    {
        /// <summary>
        /// Numbering starts at 0 with Login and counts up in declaration order, so BoughtCoins is 1
        /// and ClosePaymentPage is 2.
        /// </summary>
        Login, BoughtCoins, ClosePaymentPage, RunOutOfMoney, 
        UserBoughtPersonalOffer, RunOutOfCoins, AfterLevelUpPopup, 
        BeforeLevelUpPopup, ReturnToLobbyFromSlots, LobbyLoadedAndReady, 
        PurchaseSuccessful, InboxOpening, AfterMegaWin, AfterBigWin, 
        AfterSuperWin, MachineEntering, BeforeBoostModeEnds, TournamentEntering,
        AfterHourlyBonusCollected, AfterTransactionCanceled, AfterTierUp, SurveyMonkeyTriggered,
        UserClosePaymentPage, ClosePersonalOffer,
        BackToLobbyFiresOnceASession,
        CloseAnyPaymentPage,
        PurchaseViaGenericPP,
        PurchaseViaBoardGamePP,
        AnyPurchase,
        FinishedDailyChallenge, FinishedExplorerChallenge, FinishedPowerChallenge, FinishedMasterChallenge,
        FinishedChaseChallenge, OpenedCraftingScreen, OpenAlbumScreen, OpenSideGame, OpenPetAfterWalkthrough,
        PetOutOfTreats, OpenDailyQuestPage, OpenCashbackLuluPopUp, OpenSnapsPaymentPage, PetStoreCtaClick,
        UserEntersPET, UserSuperbonusEligible, PrimePassExpired, BingeBarMilestoneReached, PalaceScreenOpened,
        UserEntersRT, AfterGoldenWheel, LuckyItemOutOfCoins, OpenGameRoom, OutOfTokens, BackFromMiniGame,
        ExitGameRoom, UserEntersToDozerScreen, ExitSpotTheDiff, EnterSpotTheDiff, OpenQuestCenterBingeTab, 
        OpenQuestCenterDailyTab, OpenQuestCenterChaseTab, OpenQuestCenterFlashTab, OpenHatchingGiftsScrollCenter, 
        ExitHatchingGiftsScrollCenter, AllHatchingGiftsSlotsFull, NonActiveReelTravelersMachineEntering,
        OpenLoyaltyStore, CloseLoyaltyStore
    }
}
