/*
 * Gives each inbox entity its own scroll-list control and re-raises that control's button events
 * as public events carrying the item's handling strategy. CreateItemContext returns the cached
 * control for an entity or builds a new one: CreateScrollItem builds and wires it, then SetData
 * attaches a strategy made from the entity. Controls are kept in a dictionary keyed by entity, so
 * asking again for the same entity returns the same control without rebuilding or re-wiring it.
 * Subscribers listen on the public events, and Dispose disposes every cached control.
 */
using System;
using System.Collections.Generic;
using ZALVETIA.Common.UI.Model.Inbox;
using ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls;
using ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls.Cashback;
using ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls.LanriroBonus;
using ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls.Coins;
using ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls.Promocodes;
using ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls.StoreCoupon;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Tools;
using XLog;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox
{
    /// <summary>
    /// Acts as the list's data-to-view binding. It owns the controls it creates until Dispose and
    /// exposes one public event per kind of button action.
    /// </summary>
    public class InboxBinding : IDataViewBinding, IDisposable
    {
        /// <summary>
        /// Each event is raised with the strategy of the control that fired it, and only when it
        /// has subscribers. A click on a control with no listener for its event is dropped
        /// silently.
        /// </summary>
        public event Action<IInboxItemHandlingStrategy> ApplyClicked;
        public event Action<IInboxItemHandlingStrategy> AcceptClicked;
        public event Action<IInboxItemHandlingStrategy> IgnoreClicked;
        public event Action<IInboxItemHandlingStrategy> SendCoinsClicked;
        public event Action<IInboxItemHandlingStrategy> CollectClicked;
        public event Action<IInboxItemHandlingStrategy> CollectAllClicked;
        /// <summary>
        /// Carries the open or closed flag from the collect-all control's drop-down, passed on
        /// unchanged.
        /// </summary>
        public event Action<IInboxItemHandlingStrategy, bool> DropDownBoxStateChanged;
        public event Action<IInboxItemHandlingStrategy> UserProfileDetailsButtonClicked;
        public event Action<IInboxItemHandlingStrategy> CollectAndGiftBackBtnClicked;
        public event Action<IInboxItemHandlingStrategy> CollectAllAndGiftBackBtnClicked;
        public event Action<IInboxItemHandlingStrategy> OnBuyPersonalOfferButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnOpenPackageButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnAcceptAllButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnCollectCashbackBonusButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnCashbackPromoGoToPaymentPageButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnCashbackPromoCountdownCompleted;
        public event Action<IInboxItemHandlingStrategy> OnConvertTicketsButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnCollectTicketsButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnExtraPicksClaimButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnPlayVideoAdsButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnOpenCraftingBoxButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnTreatPointsCollectClicked;
        public event Action<IInboxItemHandlingStrategy> OnExternalBonusGameButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnPetAccessoryButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnSnapsBannerClaimButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnSnapsBannerRevealButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnCollectiblesScratchCardButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnWinnerScratchCardButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnChallenges2BarPointsButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnPrizePickerBallsButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnLegionsRewardRecoveryButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnSkinSpinClaimClicked;
        public event Action<IInboxItemHandlingStrategy> OnSkuBoxClaimClicked;
        public event Action<IInboxItemHandlingStrategy> OnPalaceGoldiesCollectButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnClaimClicked;
        public event Action<IInboxItemHandlingStrategy> OnGameRoomTokensButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnStdTicketCompensationButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnStoreCouponButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnGemsButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnCoinDozerButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnCratesButtonClicked;
        public event Action<IInboxItemHandlingStrategy> OnMasksButtonClicked;

		/// <summary>
		/// Holds one control per entity, keyed by the entity's own equality. Entries are added only
		/// after a control is fully set up and are never removed here.
		/// </summary>
		private readonly Dictionary<Slots.Common.Entities.Inbox.IInboxEntity, IInboxUiControl> _dataToUiDictionary = new Dictionary<Slots.Common.Entities.Inbox.IInboxEntity, IInboxUiControl>();
        /// <summary>
        /// Creates the strategy attached to each new control in SetDataInternal.
        /// </summary>
        private readonly IListItemHandlingStrategiesFactory _listItemHandlingStrategiesFactory;
		/// <summary>
		/// Supplies, for each concrete entity type, the delegate that creates the matching control.
		/// </summary>
		private readonly IInboxUiControlsMapping _inboxUiControlsMapping;

		public InboxBinding(IListItemHandlingStrategiesFactory listItemHandlingStrategiesFactory, 
			IInboxUiControlsMapping inboxUiControlsMapping)
		{
			_listItemHandlingStrategiesFactory=listItemHandlingStrategiesFactory;
			_inboxUiControlsMapping = inboxUiControlsMapping;
		}

		/// <summary>
		/// Attaches a strategy only to inbox controls that have none yet. Once a control has a
		/// strategy, later calls leave it unchanged, so a reused control keeps its first strategy
		/// and view data. data must be an inbox entity, because the cast throws otherwise.
		/// </summary>
		protected void SetDataInternal(IScrollItem so,
		                               Monosyne.MVC.Index index,
		                               System.Object data,
		                               int role)
		{
			if (!(so is IInboxUiControl)) return;
			// Guards against building a second strategy when the same control is bound again.
			if (((IInboxUiControl)so).Strategy != null) return;
			var strategy=_listItemHandlingStrategiesFactory.CreateInboxItemHandlingStrategy((Slots.Common.Entities.Inbox.IInboxEntity) data);
			// The strategy fills the control's view before it is stored on the control, so the
			// control is drawn before Strategy is assigned.
			strategy.SetupViewData((IInboxUiControl) so);
            ((IInboxUiControl)so).Strategy = strategy;
		}

		/// <summary>
		/// Data that is not an inbox entity gets a context with a null item, and nothing is cached
		/// for it. For example, if the list asks twice for the same entity, the first call creates,
		/// wires and caches a control, and the second returns that cached control at once.
		/// </summary>
		public ScrollItemContext CreateItemContext(Monosyne.MVC.Index index, object data)
		{
			var inboxEntity = data as Slots.Common.Entities.Inbox.IInboxEntity;
			if (inboxEntity == null)
				return new ScrollItemContext(index, null);
			if(_dataToUiDictionary.ContainsKey(inboxEntity))
				return new ScrollItemContext(index, _dataToUiDictionary[inboxEntity]);
			// The lookup uses the entity's concrete runtime type, not the interface. Two entities
			// of the same class therefore get controls of the same kind.
			var t=data.GetType();
			var itemUi=CreateScrollItem(t);
			// A null control yields an empty context and no cache entry, so a later request for
			// the same entity tries to create one again.
			if (itemUi == null)
				return new ScrollItemContext(index, null);

			// The strategy is bound before caching, so every cached control already carries its
			// strategy.
			SetData(index, itemUi, data);

			_dataToUiDictionary.Add(inboxEntity, itemUi);
			// Returns the control just stored, the same instance as itemUi.
			return new ScrollItemContext(index, _dataToUiDictionary[inboxEntity]);
		}

		/// <summary>
		/// Returns false and changes nothing when the item or the data is null. Otherwise it
		/// returns true, even when SetDataInternal skipped the item because it was not an inbox
		/// control or already had a strategy.
		/// </summary>
		public bool SetData(Monosyne.MVC.Index index, IScrollItem so, object data, int role = 0)
		{
			if (so == null || data == null)
				return false;
			
			SetDataInternal(so, index, data, role);
			
			return true;
		}

        /// <summary>
        /// Does nothing, because controls are cached in _dataToUiDictionary instead.
        /// </summary>
        public void CacheItemContext(ScrollItemContext so) { }

        /// <summary>
        /// Returns the same hint, width 0 and height 40, for every index and data type.
        /// </summary>
        public Size SizeHint(Monosyne.MVC.Index index, Type dataType)
		{
			return new Size(0, 40);
		}

		public void Initialize()
		{
		}

		public void Deinitialize()
		{
		}

		public event Action<IScrollItem, Size> ItemSizeChanged;

		/// <summary>
		/// Calls the mapping's delegate for the type and casts the result to an inbox control. It
		/// then subscribes forwarders based on the control's concrete class. Only the first
		/// matching case runs, so if one control class derives from another listed earlier, it gets
		/// only the earlier case's wiring. A control matching no case is returned without any
		/// subscriptions.
		/// </summary>
		private IInboxUiControl CreateScrollItem(Type type)
		{
			var item = (IInboxUiControl)_inboxUiControlsMapping.DataTypeToUi[type]();
			switch (item)
			{
				// All three promocode control variants report through the same ApplyClicked event.
				case PromocodeUiControl promocodeUi:
					promocodeUi.ApplyClicked+=OnItemOnApplyClicked;
					break;
				case VaultPromocodeUiControl promocodeUi:
					promocodeUi.ApplyClicked+=OnItemOnApplyClicked;
					break;
				case PromocodeWithBgUiControl promocodeUi:
					promocodeUi.ApplyClicked+=OnItemOnApplyClicked;
					break;
				// A pending invite has four buttons, each forwarded to its own event. The
				// profile-details event is shared with coin coupons.
				case PendingInviteUiControl pendingInviteUi:
					pendingInviteUi.AcceptClicked+=OnItemOnAcceptClicked;
					pendingInviteUi.IgnoreClicked+=OnItemOnIgnoreClicked;
					pendingInviteUi.SendCoinsClicked+=OnItemOnSendCoinsClicked;
					pendingInviteUi.UserProfileDetailsButtonClicked+=OnItemOnUserProfileDetailsButtonClicked;
					break;
				case LanriroBonusUiControl lanriroBonusUi:
					lanriroBonusUi.CollectClicked+=OnItemOnCollectClicked;
					break;
				case LanriroBonusWithMessageUiControl lanriroBonusWithMessageUi:
					lanriroBonusWithMessageUi.CollectClicked+=OnItemOnCollectClicked;
					break;
				// The collect-all row forwards its main button, its drop-down state and its
				// gift-back button.
				case CollectAllUiControl collectionAllUi:
					collectionAllUi.CollectAllClicked+=OnItemOnCollectAllClicked;
					collectionAllUi.DropDownBoxStateChanged+=OnItemOnDropDownBoxStateChanged;
					collectionAllUi.CollectAllAndGiftBackBtnClicked+=OnItemOnCollectAllAndGiftBackBtnClicked;
					break;
				// Coin coupons, gift coupons and both bonus controls all raise CollectClicked. A
				// subscriber tells them apart through the strategy it receives, not the event.
				case CoinsCouponUiControl coinsCollection:
					coinsCollection.CollectAndGiftBackBtnClicked+=OnItemOnCollectAndGiftBackBtnClicked;
					coinsCollection.CollectClicked+=OnItemOnCollectClicked;
					coinsCollection.UserProfileDetailsButtonClicked+=OnItemOnUserProfileDetailsButtonClicked;
					break;
				case GiftCouponUiControl collectGift:
					collectGift.CollectClicked+=OnItemOnCollectClicked;
					break;
				case LanriroBonusSpecialOfferUiControl lanriroBonusSpecialOfferUiControl:
					lanriroBonusSpecialOfferUiControl.OnBuyPersonalOfferButtonClicked+=OnItemOnOnBuyPersonalOfferButtonClicked;
					break;
				case CollectiblesPackageUiControl unlockRewardUiControl:
					unlockRewardUiControl.OnOpenPackageButtonClicked+=OnItemOnOnOpenPackageButtonClicked;
					break;
				case CashbackBonusUiControl cashbackBonusUiControl:
					cashbackBonusUiControl.OnCollectCashbackBonusButtonClicked += OnItemOnCollectCashbackBonusButtonClicked;
					break;
				case CashbackPromoUiControl cashbackPromoUiControl:
					cashbackPromoUiControl.OnGoToPaymentPageButtonClicked += OnItemOnCashbackPromoGoToPaymentPageButtonClicked;
					cashbackPromoUiControl.OnCountdownCompleted += OnItemOnCashbackPromoCountdownCompleted;
					break;
				case ConvertTicketsUiControl ticketsConvert:
					ticketsConvert.OnTicketsConvertButtonClicked+=OnItemOnConvertTicketsButtonClicked;
					break;
				case AcceptAllUiControl acceptAllUiControl:
					acceptAllUiControl.OnAcceptAllButtonClicked+=OnItemOnOnAcceptAllButtonClicked;
					break;
				// Extra-picks, new extra-picks and quest-swap controls all raise
				// OnExtraPicksClaimButtonClicked.
				case ExtraPicksUiControl extraPicksControl:
					extraPicksControl.OnClaimClicked += OnItemOnExtraPicksClaimButtonClicked;
					break;
				case NewExtraPicksUiControl extraPicksControl:
					extraPicksControl.OnClaimClicked += OnItemOnExtraPicksClaimButtonClicked;
					break;
				case QuestSwapUiControl extraPicksControl:
					extraPicksControl.OnClaimClicked += OnItemOnExtraPicksClaimButtonClicked;
					break;
				case AdvertisingUiControl adsControl:
					adsControl.OnPlayVideoButtonClicked+=OnItemPlayVideoAdsButtonClicked;
					break;
				case CraftingBoxUiControl craftingBoxControl:
					craftingBoxControl.OnOpenBoxButtonClicked+=OnItemOpenCraftingBoxButtonClicked;
					break;
				// From here on, lambdas are used instead of named forwarders. Like the named ones,
				// each reads the event when the click happens, so subscribers added after the
				// control was built still receive it.
				case TreatPointsUiControl treatPointscontrol:
					treatPointscontrol.OnCollectButtonClicked +=
						(strategy) => { OnTreatPointsCollectClicked?.Invoke(strategy); };
					break;
				case ExternalBonusGameInboxUiControl eventsUiControl:
					eventsUiControl.Clicked += (strategy) => { OnExternalBonusGameButtonClicked?.Invoke(strategy); };
					break;
				case PetAccessoryUiControl petAccessoryUiControl:
					petAccessoryUiControl.OnClaimButtonClicked +=
						(strategy) => { OnPetAccessoryButtonClicked?.Invoke(strategy); };
					break;
				case CollectiblesScratchCardInboxUiControl collectiblesScratchCardInboxUiControl:
					collectiblesScratchCardInboxUiControl.OnClaimButtonClicked += (strategy) =>
						{ OnCollectiblesScratchCardButtonClicked?.Invoke(strategy); };
					break;
				case WinnerScratchCardInboxUiControl winnerScratchCardInboxUiControl:
					winnerScratchCardInboxUiControl.OnClaimButtonClicked += (strategy) =>
						{ OnWinnerScratchCardButtonClicked?.Invoke(strategy); };
					break;
				case Challenges2BarPointsUiControl challenges2barPointsInboxUiControl:
					challenges2barPointsInboxUiControl.OnCollectButtonClicked +=
						(strategy) => { OnChallenges2BarPointsButtonClicked?.Invoke(strategy); };
					break;
				// The snaps banner has two buttons, and each maps to its own event.
				case SnapsBannerUiControl snapsUiControl:
					snapsUiControl.OnClaimButtonClicked += (strategy) => { OnSnapsBannerClaimButtonClicked?.Invoke(strategy);};
					snapsUiControl.OnRevealButtonClicked += (strategy) => { OnSnapsBannerRevealButtonClicked?.Invoke(strategy);};
					break;
				// This control raises the generic OnClaimClicked event, not an event named after
				// it.
				case ReelTravelersBoostUiControl reelTravelersBoostUiControl:
					reelTravelersBoostUiControl.OnClaimClicked +=
						(strategy) => { OnClaimClicked?.Invoke(strategy); };
					break;
                case PrizePickerBallsUiControl prizePickerBallsUiControl:
                    prizePickerBallsUiControl.OnClaimButtonClicked += (strategy) =>
                        { OnPrizePickerBallsButtonClicked?.Invoke(strategy); };
                    break;
				case LegionsRewardRecoveryUiControl legionsRewardRecoveryUiControl:
					legionsRewardRecoveryUiControl.OnClaimButtonClick +=
						strategy => { OnLegionsRewardRecoveryButtonClicked?.Invoke(strategy); };
					break;
				case SkinSpinInboxUiControl skinSpinInboxUiControl:
					skinSpinInboxUiControl.OnClaimClicked +=
						(strategy) => { OnSkinSpinClaimClicked?.Invoke(strategy); };
					break;
				case SkuBoxInboxUiControl skuBoxInboxUiControl:
					skuBoxInboxUiControl.OnClaimClicked +=
						(strategy) => { OnSkuBoxClaimClicked?.Invoke(strategy); };
					break;
				case SpotTheDiffTicketCompensationUiControl stdTicketCompensationUiControl:
					stdTicketCompensationUiControl.OnClaimClicked +=
						(strategy) => { OnStdTicketCompensationButtonClicked?.Invoke(strategy); };
					break;
				case GameRoomTokensUiControl gameRoomTokensUiControl:
					gameRoomTokensUiControl.OnClaimButtonClicked +=
						(strategy) => { OnGameRoomTokensButtonClicked?.Invoke(strategy); };
					break;
				case PalaceGoldiesInboxUiControl palaceGoldiesInboxUiControl:
					palaceGoldiesInboxUiControl.OnCollectClicked += (strategy) =>
					{ OnPalaceGoldiesCollectButtonClicked?.Invoke(strategy); };
					break;
				// A store coupon's ApplyClicked goes to OnStoreCouponButtonClicked, not to the
				// shared ApplyClicked used by promocode controls.
				case StoreCouponUiControl storeCouponUiControl:
					storeCouponUiControl.ApplyClicked +=
						(strategy) => { OnStoreCouponButtonClicked?.Invoke(strategy); };
					break;
				case GemsInboxUiControl gemsUiControl:
					gemsUiControl.OnClaimClicked +=
						(strategy) => { OnGemsButtonClicked?.Invoke(strategy); };
					break;
				case CoinDozerInboxUiControl coinDozerUiControl:
					coinDozerUiControl.OnClaimClicked +=
						(strategy) => { OnCoinDozerButtonClicked?.Invoke(strategy); };
					break;
				case CratesInboxUiControl cratesInboxUiControl:
					cratesInboxUiControl.OnClaimClicked +=
						strategy => { OnCratesButtonClicked?.Invoke(strategy); };
					break;
				case MasksInboxUiControl masksInboxUiControl:
					masksInboxUiControl.OnClaimButtonClicked +=
						strategy => { OnMasksButtonClicked?.Invoke(strategy); };
					break;
			}
			// Returns the control even when no case matched, and returns null if the delegate
			// produced null.
			return item;
		}

		/// <summary>
		/// Each named forwarder below re-raises the control's event on the public event of matching
		/// meaning, with the same strategy argument.
		/// </summary>
		private void OnItemOnCollectCashbackBonusButtonClicked(IInboxItemHandlingStrategy strategy)
		{
			OnCollectCashbackBonusButtonClicked?.Invoke(strategy);
		}

		private void OnItemOnCashbackPromoGoToPaymentPageButtonClicked(IInboxItemHandlingStrategy strategy)
		{
			OnCashbackPromoGoToPaymentPageButtonClicked?.Invoke(strategy);
		}
		
		private void OnItemOnCashbackPromoCountdownCompleted(IInboxItemHandlingStrategy strategy)
		{
			OnCashbackPromoCountdownCompleted?.Invoke(strategy);
		}

		private void OnItemOnExtraPicksClaimButtonClicked(IInboxItemHandlingStrategy strategy)
		{
			OnExtraPicksClaimButtonClicked?.Invoke(strategy);
		}

		private void OnItemOnConvertTicketsButtonClicked(IInboxItemHandlingStrategy strategy)
		{
			OnConvertTicketsButtonClicked?.Invoke(strategy);
		}

		private void OnItemOnOnAcceptAllButtonClicked(IInboxItemHandlingStrategy strategy)
		{
			OnAcceptAllButtonClicked?.Invoke(strategy);
		}

		private void OnItemOnOnOpenPackageButtonClicked(IInboxItemHandlingStrategy strategy)
		{
			OnOpenPackageButtonClicked?.Invoke(strategy);
		}

		private void OnItemOnOnBuyPersonalOfferButtonClicked(IInboxItemHandlingStrategy strategy)
		{
			OnBuyPersonalOfferButtonClicked?.Invoke(strategy);
		}

		private void OnItemOnCollectAllAndGiftBackBtnClicked(IInboxItemHandlingStrategy strategy)
		{
			CollectAllAndGiftBackBtnClicked?.Invoke(strategy);
		}

		private void OnItemOnCollectAndGiftBackBtnClicked(IInboxItemHandlingStrategy strategy)
		{
			CollectAndGiftBackBtnClicked?.Invoke(strategy);
		}

		/// <summary>
		/// Shared by pending invites and coin coupons.
		/// </summary>
		private void OnItemOnUserProfileDetailsButtonClicked(IInboxItemHandlingStrategy strategy)
		{
			UserProfileDetailsButtonClicked?.Invoke(strategy);
		}

		/// <summary>
		/// Passes the drop-down's open or closed flag through unchanged along with the strategy.
		/// </summary>
		private void OnItemOnDropDownBoxStateChanged(IInboxItemHandlingStrategy strategy, bool state)
		{
			DropDownBoxStateChanged?.Invoke(strategy, state);
		}

		private void OnItemOnCollectAllClicked(IInboxItemHandlingStrategy strategy)
		{
			CollectAllClicked?.Invoke(strategy);
		}

		/// <summary>
		/// Shared by the bonus, bonus-with-message, coin coupon and gift coupon controls.
		/// </summary>
		private void OnItemOnCollectClicked(IInboxItemHandlingStrategy strategy)
		{
			CollectClicked?.Invoke(strategy);
		}

		private void OnItemOnSendCoinsClicked(IInboxItemHandlingStrategy strategy)
		{
			SendCoinsClicked?.Invoke(strategy);
		}

		private void OnItemOnIgnoreClicked(IInboxItemHandlingStrategy strategy)
		{
			IgnoreClicked?.Invoke(strategy);
		}

		private void OnItemOnAcceptClicked(IInboxItemHandlingStrategy strategy)
		{
			AcceptClicked?.Invoke(strategy);
		}

		private void OnItemOnApplyClicked(IInboxItemHandlingStrategy strategy)
		{
			ApplyClicked?.Invoke(strategy);
		}
		
		private void OnItemOnCollectTicketsButtonClicked(IInboxItemHandlingStrategy strategy)
		{
			OnCollectTicketsButtonClicked?.Invoke(strategy);
		}

		private void OnItemPlayVideoAdsButtonClicked(IInboxItemHandlingStrategy strategy)
		{
			OnPlayVideoAdsButtonClicked?.Invoke(strategy);
		}

		private void OnItemOpenCraftingBoxButtonClicked(IInboxItemHandlingStrategy strategy)
		{
			OnOpenCraftingBoxButtonClicked?.Invoke(strategy);
		}

		/// <summary>
		/// Disposes each cached control. The dictionary is not cleared and the strategies are not
		/// disposed here, and the controls' subscriptions to this binding are left in place.
		/// </summary>
		public void Dispose()
		{
			foreach (var inboxUiControl in _dataToUiDictionary.Values)
			{
				inboxUiControl.Dispose();
			}
		}
	}
}
