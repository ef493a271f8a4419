using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.Popups.BCAPopup;
using ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup;
using ZALVETIA.Common.UserInterface.AlwaysWinMachine;
using ZALVETIA.Common.UserInterface.DailyBonus;
using ZALVETIA.Common.UserInterface.Popups;
using ZALVETIA.Common.UserInterface.Popups.InApp;
using ZALVETIA.Common.UserInterface.Popups.LevelUp;
using ZALVETIA.Common.UserInterface.Popups.Merge;
using ZALVETIA.Common.UserInterface.Popups.TotalRewardSocial;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Managers.TotalRewardSocial;

namespace ZALVETIA.Common.UserInterface.Factory
{
    /// <summary>
    /// Factory that is used to create different screen controls
    /// Creates new scene instance and fill data if necessary
    /// </summary>
    public interface IScreenFactory
    {
        //// 
        // Popups
        ////
        Task<AboutPopup> AboutPopup();
        Task<IGenericPopup> AccountRestoredOnAnotherDevicePopup();
        Task<AreYouSurePaymentPopup> AreYouSurePaymentPopup(AreYouSureCoinsCostPackage costPackage);
        Task<AppForceUpdatePopup> AppForceUpdatePopup();
        Task<AppSoftUpdatePopup> AppSoftUpdatePopup();
        Task<BeSocialPopup> BeSocialPopup();
        Task<BonusRecoveryPopup> BonusRecoveryPopup();
        Task<IBuyXpMultiplierPopup> BuyDoubleXpPopup();
        Task<IBuyXpMultiplierPopup> BuyTripleXpPopup();
        Task<IGenericPopup> CannotRemoveMachinePopup(string gameName);
        Task<IGenericPopup> ClipboardSuccessPopup();
        Task<IGenericPopup> CollectionAllCouponsFailedPopup();
        Task<IEmailRecordInAppPopup> EmailRecordInAppPopupAsync(string backgroundImageUrl);
        Task<BreastCancerPopup> BreastCancerInAppPopupAsync(string backgroundImageUrl);
        Task<ICouponCollectionPopup> CreateCouponCollectionPopup(long coinsAmount);
        Task<IDailyBonusScreen> DailyBonusAsync();
        Task<IGenericPopup> DeeplinkBonusErrorPopup(string errorText, string errorTitle = "");
        Task<IGenericPopup> DeeplinkBonusPopup(long amount);
        Task<IGenericPopup> DownloadOnMeteredConnection();
        Task<IGenericPopup> GetGenericPopup();
        Task<GoldenRoomUnlockedPopup> GoldenRoomUnlockedPopup();
        Task<LogoutPopup> LogoutPopup();
        Task<MachineDownloadingPopup> MachineDownloadingPopup();
        Task<MachineDownloadPopup> MachineDownloadPopup();
        Task<MachineManagementInfoPopup> MachineManagementInfoPopup();
        Task<MachineRemovePopup> MachineRemovePopup();
        Task<IGenericPopup> MergeLimitReachedPopup();

        Task<AwmScreen> AlwaysWinMachineScreen();

        Task<NewMachineUnlockedPopup> NewGameUnlockedPopup();
        Task<ILevelUpPopup> LevelUpPopup();
        Task<IGenericPopup> NoInternetConnectionPopup(bool canRetry = true);
        Task<IGenericPopup> AssetsOnTheWayPopup(bool canRetry = true);
        Task<IGenericPopup> SocialNetworkErrorPopup(bool canRetry = true);
        Task<IGenericPopup> LoginErrorPopup();
        Task<IGenericPopup> NotEnoughStoragePopup();
        Task<IGenericPopup> OutOfCoinsPopup();
        Task<IGenericPopup> PlayingAroundPopup();
        Task<IGenericPopup> PPUpgradedPopup();
        Task<IGenericPopup> PurchaseFailedPopup();
        Task<IGenericPopup> PurchaseInProgressPopup();
        Task<IGenericPopup> PurchaseRestoredPopup();
        
        /// <summary>
        /// Creates custom purchase successful popup
        /// </summary>
        Task<ICustomPurchaseSuccessfulPopup> CustomPurchaseSuccessfulPopup();

        /// <summary>
        /// Creates widget with the benefits of coins purchase
        /// </summary>
        Task<IPurchaseBenefit> PurchaseCoinsBenefitScreen(long coins);

        /// <summary>
        /// Creates widget with the benefits of status point purchase
        /// </summary>
        Task<IPurchaseBenefit> PurchaseStatusPointBenefitScreen(int statusPoints, TrsStatusType? trsStatus);
        
        /// <summary>
        /// Creates widget with the benefits of coupon purchase
        /// </summary>
        Task<IPurchaseBenefit> PurchaseCouponBenefitScreen(double percent);

        /// <summary>
        /// Creates widget with the benefits of extra m2o pick purchase
        /// </summary>
        Task<IPurchaseBenefit> PurchaseExtraPicksBenefitScreen(int picksAmount); 
        /// <summary>
        /// Creates widget with the benefits of extra m2o wheel purchase
        /// </summary>
        Task<IPurchaseBenefit> PurchaseExtraKeysBenefitScreen(int keysAmount);
        /// <summary>
        /// Creates widget with the benefits of extra luckroller wheel purchase
        /// </summary>
        Task<IPurchaseBenefit> PurchaseExtraWheelsBenefitScreen(int wheelsAmount); 
        /// <summary>
        /// Creates widget with the benefits of extra water drop purchase
        /// </summary>
        Task<IPurchaseBenefit> PurchaseExtraWaterBenefitScreen(int waterAmount);
        /// <summary>
        /// Creates widget with the benefits of extra mail purchase for MTS
        /// </summary>
        Task<IPurchaseBenefit> PurchaseExtraMailBenefitScreen(int mailsAmount);

        /// <summary>
        /// Creates widget with the benefits of extra Swap Pass purchase for MTS mail use
        /// </summary>
        Task<IPurchaseBenefit> PurchaseSwapPassBenefitScreen(int swapAmount);

        /// <summary>
        /// Creates widget with the benefits of extra treasure hunt wheel purchase
        /// </summary>
        Task<IPurchaseBenefit> PurchaseTreasureHuntExtraWheelsBenefitScreen(int waterAmount); 

        Task<IGenericPopup> PurchaseSuccessfulPopup();
        Task<IGenericPopup> SessionExpiredPopup();
        Task<IGenericPopup> SocialNetworkTryReloginPopup();
        Task<IGenericPopup> RestartApplicationPopup();
        Task<IReconnectPopup> ReconnectPopup();
        Task<IGenericPopup> SomethingWentWrongPopup();
        Task<IGenericPopup> AssetsUpdateFailPopup();

        Task<ITrsWelcomePopup> TotalRewardForNewUserSecondSessionWelcomePopup();
        Task<TotalRewardPopup> TotalRewardPopup();
        
        
        // update
        Task<IGenericPopup> UpdateGooglePlayStorePopup();
        Task<IGenericPopup> MachineHardUpdatePopup(string slotName);
        Task<IGenericPopup> MachineCheatsUnAvailablePopup();
        Task<IGenericPopup> UpdateToPlay();

        // Total Reward
        Task<WelcomePopup> WelcomePopup();
        Task<WhyPopup> WhyPopup();

        #region limits

        Task<IGenericPopup> LimitedMyFriendsPopup();
        Task<IGenericPopup> LimitedHisFriendsPopup();
        Task<IGenericPopup> TheRequestNoLongerValidPopup();
        Task<IGenericPopup> AlreadyPendingPopup();
        Task<IGenericPopup> CustomerSupportPopup();
        
        #endregion

        #region merge
        Task<IGenericPopup> MergeSuccessPopup();
        Task<MergeUserPopup> MergeOldUserPopup();
        #endregion
    }
}
