/*
 * Each popup method takes one of three routes. Scene popups are created and initialized through
 * Create<T>; those that take data get PostInitialize with it after the await, before the popup is
 * returned. Message popups go through Generic, which creates one GenericPopup scene and sets its
 * title, text lines and buttons. Methods for scenes this factory does not build throw
 * NotSupportedException from NoSuchScene when they are called, not through the returned task.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.Popups.BCAPopup;
using ZALVETIA.Common.UI.UserInterface.Popups.LevelUp;
using ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup;
using ZALVETIA.Common.UserInterface.AlwaysWinMachine;
using ZALVETIA.Common.UserInterface.DailyBonus;
using ZALVETIA.Common.UserInterface.Overlay;
using ZALVETIA.Common.UserInterface.Popups;
using ZALVETIA.Common.UserInterface.Popups.InApp;
using ZALVETIA.Common.UserInterface.Popups.LevelUp;
using ZALVETIA.Common.UserInterface.Popups.Merge;
using ZALVETIA.Common.UserInterface.Popups.TotalRewardSocial;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Managers.TotalRewardSocial;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UserInterface.Factory
{
    /// <summary>
    /// The screen factory of the lobby and the machines: creates each popup's scene through the UI control factory
    /// and fills it; the general-purpose messages are generic popups with their title, text and buttons.
    /// </summary>
    public class ScreenFactory : ScreenFactoryBase, IScreenFactory
    {
        /// <summary>
        /// Button labels shared by the generic popups; other labels are written inline.
        /// </summary>
        private const string Ok = "OK";
        private const string Retry = "RETRY";
        private const string Cancel = "CANCEL";

        public ScreenFactory(ILoadingOverlayController loadingOverlayManager, IUiControlFactory controlFactory)
            : base(loadingOverlayManager, controlFactory)
        {
        }

        #region Popups

        public Task<AboutPopup> AboutPopup() => Create<AboutPopup>();

        /// <summary>
        /// Arguments are the title, then the button labels, then any number of text lines; this
        /// popup has one line.
        /// </summary>
        public Task<IGenericPopup> AccountRestoredOnAnotherDevicePopup() =>
            Generic("ACCOUNT RESTORED", new[] { Ok }, "Your account was restored on another device.");

        public async Task<AreYouSurePaymentPopup> AreYouSurePaymentPopup(AreYouSureCoinsCostPackage costPackage)
        {
            var popup = await Create<AreYouSurePaymentPopup>();
            // Called only after the awaited create has finished, so the cost package is applied to
            // a popup that is already created and initialized.
            popup.PostInitialize(costPackage);
            return popup;
        }

        public Task<AppForceUpdatePopup> AppForceUpdatePopup() => Create<AppForceUpdatePopup>();

        public Task<AppSoftUpdatePopup> AppSoftUpdatePopup() => Create<AppSoftUpdatePopup>();

        public Task<BeSocialPopup> BeSocialPopup() => Create<BeSocialPopup>();

        public Task<BonusRecoveryPopup> BonusRecoveryPopup() => Create<BonusRecoveryPopup>();

        /// <summary>
        /// In these expression-bodied members the NotSupportedException is thrown by the call
        /// itself, so the caller sees it before there is any task to await.
        /// </summary>
        public Task<IBuyXpMultiplierPopup> BuyDoubleXpPopup() => throw NoSuchScene(nameof(IBuyXpMultiplierPopup));

        public Task<IBuyXpMultiplierPopup> BuyTripleXpPopup() => throw NoSuchScene(nameof(IBuyXpMultiplierPopup));

        public Task<IGenericPopup> CannotRemoveMachinePopup(string gameName) =>
            Generic("CANNOT REMOVE", new[] { Ok }, $"{gameName} is in use and cannot be removed now.");

        public Task<IGenericPopup> ClipboardSuccessPopup() =>
            Generic("COPIED", new[] { Ok }, "Copied to the clipboard.");

        public Task<IGenericPopup> CollectionAllCouponsFailedPopup() =>
            Generic("OOPS!", new[] { Ok }, "The coupons could not be collected.", "Please try again later.");

        public async Task<IEmailRecordInAppPopup> EmailRecordInAppPopupAsync(string backgroundImageUrl)
        {
            var popup = await Create<EmailRecordInAppPopup>();
            popup.PostInitialize(backgroundImageUrl);
            return popup;
        }

        public async Task<BreastCancerPopup> BreastCancerInAppPopupAsync(string backgroundImageUrl)
        {
            var popup = await Create<BreastCancerPopup>();
            popup.PostInitialize(backgroundImageUrl);
            return popup;
        }

        public Task<ICouponCollectionPopup> CreateCouponCollectionPopup(long coinsAmount) =>
            throw NoSuchScene(nameof(ICouponCollectionPopup));

        /// <summary>
        /// Awaiting converts Task&lt;DailyBonusScreen&gt; into Task&lt;IDailyBonusScreen&gt;,
        /// because Task&lt;T&gt; is not covariant; the level-up, custom purchase and second-session
        /// welcome popups use the same pattern.
        /// </summary>
        public async Task<IDailyBonusScreen> DailyBonusAsync() => await Create<DailyBonusScreen>();

        /// <summary>
        /// A null or empty title falls back to OOPS!, so DeeplinkBonusErrorPopup("Expired") shows
        /// OOPS! with the text Expired.
        /// </summary>
        public Task<IGenericPopup> DeeplinkBonusErrorPopup(string errorText, string errorTitle = "") =>
            Generic(string.IsNullOrEmpty(errorTitle) ? "OOPS!" : errorTitle, new[] { Ok }, errorText);

        /// <summary>
        /// N0 formats with group separators and no decimals in the current culture; for example
        /// 1500000 becomes 1,500,000 under en-US.
        /// </summary>
        public Task<IGenericPopup> DeeplinkBonusPopup(long amount) =>
            Generic("CONGRATULATIONS!", new[] { "COLLECT" }, $"You got {amount:N0} coins!");

        /// <summary>
        /// Two text lines and two buttons, DOWNLOAD first and then CANCEL.
        /// </summary>
        public Task<IGenericPopup> DownloadOnMeteredConnection() =>
            Generic("DOWNLOAD", new[] { "DOWNLOAD", Cancel }, "You are not on Wi-Fi.", "Download over your mobile connection?");

        /// <summary>
        /// Blank generic popup; the caller sets its title, text and buttons.
        /// </summary>
        public Task<IGenericPopup> GetGenericPopup() => Generic();

        public Task<GoldenRoomUnlockedPopup> GoldenRoomUnlockedPopup() => Create<GoldenRoomUnlockedPopup>();

        public Task<LogoutPopup> LogoutPopup() => Create<LogoutPopup>();

        public Task<MachineDownloadingPopup> MachineDownloadingPopup() => Create<MachineDownloadingPopup>();

        public Task<MachineDownloadPopup> MachineDownloadPopup() => Create<MachineDownloadPopup>();

        public Task<MachineManagementInfoPopup> MachineManagementInfoPopup() => Create<MachineManagementInfoPopup>();

        public Task<MachineRemovePopup> MachineRemovePopup() => Create<MachineRemovePopup>();

        public Task<IGenericPopup> MergeLimitReachedPopup() =>
            Generic("MERGE LIMIT REACHED", new[] { Ok }, "You have no more account merges left.");

        public Task<AwmScreen> AlwaysWinMachineScreen() => Create<AwmScreen>();

        public Task<NewMachineUnlockedPopup> NewGameUnlockedPopup() => Create<NewMachineUnlockedPopup>();

        public async Task<ILevelUpPopup> LevelUpPopup() => await Create<LevelUpPopup>();

        /// <summary>
        /// With canRetry true (the default) the only button is RETRY; with false it is OK.
        /// </summary>
        public Task<IGenericPopup> NoInternetConnectionPopup(bool canRetry = true) =>
            Generic("NO INTERNET CONNECTION", canRetry ? new[] { Retry } : new[] { Ok },
                "Please check your internet connection.");

        public Task<IGenericPopup> AssetsOnTheWayPopup(bool canRetry = true) =>
            Generic("ON THE WAY", canRetry ? new[] { Retry } : new[] { Ok },
                "The game's assets are still downloading.", "Please try again in a moment.");

        /// <summary>
        /// Unlike the other retry popups, the retry case here also offers CANCEL.
        /// </summary>
        public Task<IGenericPopup> SocialNetworkErrorPopup(bool canRetry = true) =>
            Generic("CONNECTION FAILED", canRetry ? new[] { Retry, Cancel } : new[] { Ok },
                "Could not connect to the social network.");

        public Task<IGenericPopup> LoginErrorPopup() =>
            Generic("LOGIN FAILED", new[] { Ok }, "Could not log in.", "Please try again later.");

        public Task<IGenericPopup> NotEnoughStoragePopup() =>
            Generic("NOT ENOUGH STORAGE", new[] { Ok }, "Please free some space on your device.");

        public Task<IGenericPopup> OutOfCoinsPopup() =>
            Generic("OUT OF COINS", new[] { Ok }, "You have run out of coins.", "Get more coins to keep spinning!");

        public Task<IGenericPopup> PlayingAroundPopup() =>
            Generic("PLAYING AROUND?", new[] { Ok }, "Please wait a moment before trying again.");

        public Task<IGenericPopup> PPUpgradedPopup() =>
            Generic("PRIVACY POLICY", new[] { Ok }, "Our privacy policy was updated.");

        public Task<IGenericPopup> PurchaseFailedPopup() =>
            Generic("PURCHASE FAILED", new[] { Ok }, "Your purchase could not be completed.");

        public Task<IGenericPopup> PurchaseInProgressPopup() =>
            Generic("PURCHASE IN PROGRESS", new[] { Ok }, "Your previous purchase is still in progress.");

        public Task<IGenericPopup> PurchaseRestoredPopup() =>
            Generic("PURCHASE RESTORED", new[] { Ok }, "Your purchase was restored.");

        public async Task<ICustomPurchaseSuccessfulPopup> CustomPurchaseSuccessfulPopup() =>
            await Create<CustomPurchaseSuccessfulPopup>();

        /// <summary>
        /// The benefit screens follow the create-then-PostInitialize pattern, each passing its own
        /// amount.
        /// </summary>
        public async Task<IPurchaseBenefit> PurchaseCoinsBenefitScreen(long coins)
        {
            var benefit = await Create<PurchaseCoinsBenefit>();
            benefit.PostInitialize(coins);
            return benefit;
        }

        /// <summary>
        /// trsStatus may be null and is passed through unchanged.
        /// </summary>
        public async Task<IPurchaseBenefit> PurchaseStatusPointBenefitScreen(int statusPoints, TrsStatusType? trsStatus)
        {
            var benefit = await Create<PurchaseStatusPointBenefit>();
            benefit.PostInitialize(statusPoints, trsStatus);
            return benefit;
        }

        public async Task<IPurchaseBenefit> PurchaseCouponBenefitScreen(double percent)
        {
            var benefit = await Create<PurchaseCouponBenefit>();
            benefit.PostInitialize(percent);
            return benefit;
        }

        /// <summary>
        /// Five extra-item benefits have no scene here; each throws from NoSuchScene with its own
        /// name in the message.
        /// </summary>
        public Task<IPurchaseBenefit> PurchaseExtraPicksBenefitScreen(int picksAmount) =>
            throw NoSuchScene("PurchaseExtraPicksBenefit");

        public Task<IPurchaseBenefit> PurchaseExtraKeysBenefitScreen(int keysAmount) =>
            throw NoSuchScene("PurchaseExtraKeysBenefit");

        public Task<IPurchaseBenefit> PurchaseExtraWheelsBenefitScreen(int wheelsAmount) =>
            throw NoSuchScene("PurchaseExtraWheelsBenefit");

        public Task<IPurchaseBenefit> PurchaseExtraWaterBenefitScreen(int waterAmount) =>
            throw NoSuchScene("PurchaseExtraWaterBenefit");

        public Task<IPurchaseBenefit> PurchaseExtraMailBenefitScreen(int mailsAmount) =>
            throw NoSuchScene("PurchaseExtraMailBenefit");

        public async Task<IPurchaseBenefit> PurchaseSwapPassBenefitScreen(int swapAmount)
        {
            var benefit = await Create<PurchaseSwapPassBenefit>();
            benefit.PostInitialize(swapAmount);
            return benefit;
        }

        public async Task<IPurchaseBenefit> PurchaseTreasureHuntExtraWheelsBenefitScreen(int waterAmount)
        {
            var benefit = await Create<PurchaseTreasureHuntExtraWheelsBenefit>();
            benefit.PostInitialize(waterAmount);
            return benefit;
        }

        public Task<IGenericPopup> PurchaseSuccessfulPopup() =>
            Generic("THANK YOU!", new[] { Ok }, "Your purchase was successful.");

        public Task<IGenericPopup> SessionExpiredPopup() =>
            Generic("SESSION EXPIRED", new[] { Ok }, "Your session has expired.", "Please log in again.");

        /// <summary>
        /// Two buttons, in the order OK then CANCEL.
        /// </summary>
        public Task<IGenericPopup> SocialNetworkTryReloginPopup() =>
            Generic("LOG IN AGAIN", new[] { Ok, Cancel }, "Your social network session has expired.", "Log in again?");

        public Task<IGenericPopup> RestartApplicationPopup() =>
            Generic("OOPS!", new[] { Ok }, "Something went wrong.", "Please restart the game.");

        public Task<IReconnectPopup> ReconnectPopup() => throw NoSuchScene(nameof(IReconnectPopup));

        public Task<IGenericPopup> SomethingWentWrongPopup() =>
            Generic("OOPS!", new[] { Ok }, "Something went wrong.", "Please try again later.");

        /// <summary>
        /// The only button is RETRY.
        /// </summary>
        public Task<IGenericPopup> AssetsUpdateFailPopup() =>
            Generic("UPDATE FAILED", new[] { Retry }, "The game's assets could not be updated.");

        public async Task<ITrsWelcomePopup> TotalRewardForNewUserSecondSessionWelcomePopup() =>
            await Create<TrsSecondSessionWelcomePopup>();

        public Task<TotalRewardPopup> TotalRewardPopup() => Create<TotalRewardPopup>();

        #endregion

        #region update

        public Task<IGenericPopup> UpdateGooglePlayStorePopup() =>
            Generic("UPDATE GOOGLE PLAY", new[] { "UPDATE" }, "Please update the Google Play Store to go on.");

        public Task<IGenericPopup> MachineHardUpdatePopup(string slotName) =>
            Generic("UPDATE REQUIRED", new[] { "UPDATE" }, $"Please update the game to play {slotName}.");

        public Task<IGenericPopup> MachineCheatsUnAvailablePopup() =>
            Generic("CHEATS", new[] { Ok }, "Cheats are not available for this machine.");

        public Task<IGenericPopup> UpdateToPlay() =>
            Generic("UPDATE TO PLAY", new[] { "UPDATE" }, "Please update the game to play this machine.");

        #endregion

        #region Total Reward

        public Task<WelcomePopup> WelcomePopup() => Create<WelcomePopup>();

        public Task<WhyPopup> WhyPopup() => Create<WhyPopup>();

        #endregion

        #region limits

        public Task<IGenericPopup> LimitedMyFriendsPopup() =>
            Generic("FRIENDS LIMIT", new[] { Ok }, "You have reached your friends limit.");

        public Task<IGenericPopup> LimitedHisFriendsPopup() =>
            Generic("FRIENDS LIMIT", new[] { Ok }, "This player has reached the friends limit.");

        public Task<IGenericPopup> TheRequestNoLongerValidPopup() =>
            Generic("OOPS!", new[] { Ok }, "The request is no longer valid.");

        public Task<IGenericPopup> AlreadyPendingPopup() =>
            Generic("ALREADY PENDING", new[] { Ok }, "Your request is already pending.");

        /// <summary>
        /// The await is parenthesized so that WithSpecialSupport applies to the finished popup, not
        /// to the task.
        /// </summary>
        public async Task<IGenericPopup> CustomerSupportPopup() =>
            (await Generic("CUSTOMER SUPPORT", new[] { Ok }, "Please contact our customer support.")).WithSpecialSupport();

        #endregion

        #region merge

        public Task<IGenericPopup> MergeSuccessPopup() =>
            Generic("MERGE COMPLETED", new[] { Ok }, "Your accounts were merged.");

        public Task<MergeUserPopup> MergeOldUserPopup() => Create<MergeUserPopup>();

        #endregion

        /// <summary>
        /// All scene popups here are created through the control factory; the returned task is
        /// passed on without being awaited.
        /// </summary>
        private Task<T> Create<T>() where T : UiControl
        {
            return ControlFactory.CreateAndInitializeAsync<T>();
        }

        /// <summary>
        /// Awaited to turn Task&lt;GenericPopup&gt; into Task&lt;IGenericPopup&gt;.
        /// </summary>
        private async Task<IGenericPopup> Generic()
        {
            return await Create<GenericPopup>();
        }

        /// <summary>
        /// Creates a fresh popup on each call, then sets the title, the text lines as one array,
        /// and the buttons, in that order; a call with no lines passes an empty array.
        /// </summary>
        private async Task<IGenericPopup> Generic(string title, string[] buttons, params string[] lines)
        {
            return (await Generic()).WithTitle(title).WithText(lines).WithButtons(buttons);
        }

        /// <summary>
        /// Returns the exception instead of throwing it, so that expression-bodied members can use
        /// it with throw; the message carries the popup name, for example No IReconnectPopup is
        /// built in this version.
        /// </summary>
        private static NotSupportedException NoSuchScene(string popupName)
        {
            return new NotSupportedException($"No {popupName} is built in this version");
        }
    }
}
