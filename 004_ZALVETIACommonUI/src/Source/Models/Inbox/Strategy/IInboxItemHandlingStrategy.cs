/*
 * Declares one handler contract for inbox entries, with a method for each user action on an entry:
 * apply, ignore, accept, send coins, collect, gift back, open and many reward-specific collects or
 * claims. Most actions come in pairs of a Handle method and a LacRef method. Because of the alias
 * declared above, IInboxTabContentPane and IInboxTabsPopupController name the same
 * Slots.Common.Inbox type, so the two members of a pair take identical parameter types and differ
 * only in name. Services such as ILantavexRequestFacade, IScreenFactory and IViewContext are
 * passed in with each call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.TelraniaSocialNetwork;
using ZALVETIA.Common.Model.UserCenter.UserProfile;
using ZALVETIA.Common.Model.Utils;
using Slots.Common;
using Slots.Common.Friends;
using Slots.Common.Inbox;
using Slots.Common.StagesBase;
using ZALVETIA.Common.UserInterface.Factory;
using ZALVETIA.Common.UserInterface.UserCenter.Inbox;
using ZALVETIA.Common.Model.Inbox.ItemManagers;
using ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls;
using Slots.Common.Entities.Inbox;
using IInboxTabContentPane = Slots.Common.Inbox.IInboxTabsPopupController;

namespace ZALVETIA.Common.UI.Model.Inbox
{
    /// <summary>
    /// Extends IDisposable, so whoever obtains a strategy, for example from
    /// IListItemHandlingStrategiesFactory, is expected to dispose of it once done with it.
    /// </summary>
    public interface IInboxItemHandlingStrategy : IDisposable
    {
        /// <summary>
        /// Binds the strategy's entry to an IInboxUiControl. The method takes only the control, so
        /// the strategy must already know its entry, as it does when the factory builds it from an
        /// IInboxEntity.
        /// </summary>
        void SetupViewData(IInboxUiControl inboxUiControl);
        /// <summary>
        /// Unlike most handlers here, apply takes a view context instead of a tab pane;
        /// LacRefHandleApply has the same signature.
        /// </summary>
        Task HandleApply(IViewContext viewContext, ILantavexRequestFacade requestFacade);
        Task LacRefHandleApply(IViewContext viewContext, ILantavexRequestFacade requestFacade);
        /// <summary>
        /// The third parameter is named screenFactor here but screenFactory in LacRefHandleIgnore.
        /// A caller passing it as a named argument must use the matching spelling for each method.
        /// </summary>
        Task HandleIgnore(IInboxTabContentPane tabContentPane, ILantavexRequestFacade requestFacade,
            IScreenFactory screenFactor);
        Task LacRefHandleIgnore(IInboxTabsPopupController tabContentPane, ILantavexRequestFacade requestFacade,
            IScreenFactory screenFactory);
        /// <summary>
        /// Accept is the only pair that returns a PsnResponseResult, which lets the caller act on
        /// the outcome of the accept call.
        /// </summary>
        Task<PsnResponseResult> HandleAccept(IInboxTabContentPane tabContentPane, ILantavexRequestFacade requestFacade,
            IScreenFactory screenFactory);
        Task<PsnResponseResult> LacRefHandleAccept(IInboxTabsPopupController tabContentPane, ILantavexRequestFacade requestFacade,
            IScreenFactory screenFactory);
        /// <summary>
        /// Sending coins also needs an ICouponsManager and the view context, in addition to the
        /// pane and the request facade.
        /// </summary>
        Task HandleSendCoins(IInboxTabContentPane tabContentPane, ILantavexRequestFacade requestFacade, ICouponsManager couponsManager, IViewContext viewContext);
        Task LacRefHandleSendCoins(IInboxTabsPopupController tabContentPane, ILantavexRequestFacade requestFacade, ICouponsManager couponsManager, IViewContext viewContext);
        /// <summary>
        /// Collecting takes the pane, the request facade and the view context, but no coupons
        /// manager.
        /// </summary>
        Task HandleCollect(IInboxTabContentPane tabContentPane, ILantavexRequestFacade requestFacade, IViewContext viewContext);
        Task LacRefHandleCollect(IInboxTabsPopupController tabContentPane, ILantavexRequestFacade requestFacade, IViewContext viewContext);
        /// <summary>
        /// These handlers return void, so a caller cannot await any asynchronous work they start.
        /// They cover buying a personal offer, collect all, accept all and the drop-down state.
        /// </summary>
        void HandleBuyPersonalOffer(IInboxTabContentPane tabContentPane, ILantavexRequestFacade requestFacade);
        void LacRefHandleBuyPersonalOffer(IInboxTabsPopupController tabContentPane, ILantavexRequestFacade requestFacade);
        void HandleCollectAll(IInboxTabContentPane tabContentPane);
        void LacRefHandleCollectAll(IInboxTabsPopupController tabContentPane);
        void HandleAcceptAll(IInboxTabContentPane tabContentPane);
        void LacRefHandleAcceptAll(IInboxTabsPopupController tabContentPane);
        /// <summary>
        /// Hands the drop-down box state to the strategy as a bool, along with the pane it belongs
        /// to.
        /// </summary>
        void HandleDropDownBoxState(IInboxTabContentPane tabContentPane, bool state);
        void LacRefHandleDropDownBoxState(IInboxTabsPopupController tabContentPane, bool state);
        /// <summary>
        /// This is the only handler without a LacRef counterpart. It takes an
        /// IUserViewProfileManager, whose single method shows a user profile sub-stage, instead of
        /// a tab pane.
        /// </summary>
        Task HandleUserProfileDetails(ILantavexRequestFacade requestFacade, IUserViewProfileManager userViewProfileManager, IViewContext viewContext);
        /// <summary>
        /// Collect-and-gift-back for a single entry returns its result as a string once the awaited
        /// call ends.
        /// </summary>
        Task<string> HandleCollectAndGiftBack(IInboxTabContentPane tabContentPane, ILantavexRequestFacade requestFacade, IViewContext viewContext);
        Task<string> LacRefHandleCollectAndGiftBack(IInboxTabsPopupController tabContentPane, ILantavexRequestFacade requestFacade, IViewContext viewContext);
        /// <summary>
        /// The collect-all gift-back variants return the IGameFriend entries as an IEnumerable, so
        /// the caller can act on each friend involved after the call completes.
        /// </summary>
        Task<IEnumerable<IGameFriend>> HandleCollectAllAndGiftBack(IInboxTabContentPane tabContentPane);
        Task<IEnumerable<IGameFriend>> LacRefHandleCollectAllAndGiftBack(IInboxTabsPopupController tabContentPane);
        /// <summary>
        /// From here on, each reward-specific handler takes only the tab pane and returns a plain
        /// Task. The declaration order does not always keep a Handle method next to its LacRef
        /// twin.
        /// </summary>
        Task HandleOpenPackage(IInboxTabContentPane tabContentPane);
        Task LacRefHandleOpenPackage(IInboxTabsPopupController tabContentPane);
        Task HandleOpenCraftingBox(IInboxTabContentPane tabContentPane);
        Task LacRefHandleOpenCraftingBox(IInboxTabsPopupController tabContentPane);
        Task HandleCollectCoinsAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandleCollectCoinsAsync(IInboxTabsPopupController tabContentPane);
        Task HandleCollectTicketsAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandleCollectTicketsAsync(IInboxTabsPopupController tabContentPane);
        Task HandleExtraPicksClaimAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandleExtraPicksClaimAsync(IInboxTabsPopupController tabContentPane);
        Task HandleGoToPaymentPageAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandleGoToPaymentPageAsync(IInboxTabsPopupController tabContentPane);
        Task HandleCountdownCompletedAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandleCountdownCompletedAsync(IInboxTabsPopupController tabContentPane);
        Task HandlePlayVideoAdsAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandlePlayVideoAdsAsync(IInboxTabsPopupController tabContentPane);
        Task HandleTreatPointsCollectAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandleTreatPointsCollectAsync(IInboxTabsPopupController tabContentPane);
        Task HandleExternalBonusGameClaimAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandleExternalBonusGameClaimAsync(IInboxTabsPopupController tabContentPane);
        Task HandlePetAccessoryCollectAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandlePetAccessoryCollectAsync(IInboxTabsPopupController tabContentPane);
        /// <summary>
        /// The two scratch card Handle methods are declared together, and their LacRef twins follow
        /// them in the same order.
        /// </summary>
        Task HandleCollectiblesScratchCardCollectAsync(IInboxTabContentPane tabContentPane);
        Task HandleWinnerScratchCardCollectAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandleCollectiblesScratchCardCollectAsync(IInboxTabsPopupController tabContentPane);
        Task LacRefHandleWinnerScratchCardCollectAsync(IInboxTabsPopupController tabContentPane);
        Task HandleChallenges2BarPointsCollectAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandleChallenges2BarPointsCollectAsync(IInboxTabsPopupController tabContentPane);
        Task HandleSnapsBoosterCollectAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandleSnapsBoosterCollectAsync(IInboxTabsPopupController tabContentPane);
        /// <summary>
        /// HandleSnapsAnimalRevealAsync's LacRef twin is declared after the game room token pair,
        /// not right below it.
        /// </summary>
        Task HandleSnapsAnimalRevealAsync(IInboxTabContentPane tabContentPane);
        Task HandleGameRoomTokensCollectAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandleGameRoomTokensCollectAsync(IInboxTabsPopupController tabContentPane);
        Task LacRefHandleSnapsAnimalRevealAsync(IInboxTabsPopupController tabContentPane);
        Task HandleReelTravelersBoostClaimAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandleReelTravelersBoostClaimAsync(IInboxTabsPopupController tabContentPane);
        Task HandlePrizePickerBallsCollectAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandlePrizePickerBallsCollectAsync(IInboxTabsPopupController tabContentPane);
        Task HandleLegionsRewardRecoveryCollectAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandleLegionsRewardRecoveryCollectAsync(IInboxTabsPopupController tabContentPane);
        Task HandleActivateSkinSpinAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandleActivateSkinSpinAsync(IInboxTabsPopupController tabContentPane);
        Task HandleActivateSkuBoxAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandleActivateSkuBoxAsync(IInboxTabsPopupController tabContentPane);
        Task HandlePalaceGoldiesCollectAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandlePalaceGoldiesCollectAsync(IInboxTabsPopupController tabContentPane);
        Task HandleStdTicketCompensationCollectAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandleStdTicketCompensationCollectAsync(IInboxTabsPopupController tabContentPane);
        Task HandleStoreCouponCollectAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandleStoreCouponCollectAsync(IInboxTabsPopupController tabContentPane);
        Task HandleGemsCompensationCollectAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandleGemsCompensationCollectAsync(IInboxTabsPopupController tabContentPane);
        Task HandleCoinDozerCollectAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandleCoinDozerCollectAsync(IInboxTabsPopupController tabContentPane);
        Task HandleCratesCompensationCollectAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandleCratesCompensationCollectAsync(IInboxTabsPopupController tabContentPane);
        Task HandleMasksCompensationCollectAsync(IInboxTabContentPane tabContentPane);
        Task LacRefHandleMasksCompensationCollectAsync(IInboxTabsPopupController tabContentPane);
    }
}
