/*
 * Abstract base for lobby top panels. Almost every widget hook is a virtual no-op or a node
 * property that returns null, so a subclass overrides only what its layout supports. The base does
 * three things itself: it writes coin and gem balances into text nodes the subclass must supply,
 * it forwards click subscriptions to the subclass's buttons, and it reports ITopPanel.IsDisposed
 * from the base control.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common;
using Slots.Common.Managers.TotalRewardSocial;
using Slots.Common.Models;
using Slots.Common.Screen;
using ZALVETIA.Common.Model.Promotions.Types;
using ZALVETIA.Common.UserInterface.TopPanel;
using ZALVETIA.Common.UI.UserInterface.TopPanel;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization
{
	using Widgets = Monosyne.Scene.V3.Widgets;

	public abstract class TopPanelBaseV2 : UiControl, ITopPanel, IVault2TopPanelWidget, IDisposable
	{
		/// <summary>
		/// Length of the gem value's default ToString form at which the big field is used instead
		/// of the small one.
		/// </summary>
		private const int GemsBalanceDisplayThreshold = 6;

		/// <summary>
		/// These are field-like events, and C# lets only the declaring class invoke such an event,
		/// so a subclass cannot raise them directly.
		/// </summary>
		public event Action RewardsClick;
		public event Action BackClick;
		public event Action OptionsClick;
		public event Action AboutClick;
		public event Action BuyCoinsClick;
		public event Action PersonalOfferClick;

		/// <summary>
		/// Holds no storage of its own: adding and removing act on MenuButton.Clicked. Unlike
		/// CoinsBalanceClicked there is no null guard, so MenuButton must return a button before
		/// anyone subscribes.
		/// </summary>
		public event Action MenuButtonClick
		{
			add { MenuButton.Clicked += value; }
			remove { MenuButton.Clicked -= value; }
		}

		public event Action VipBoxClick;
		public event Action BalanceRefillClick;

		public virtual bool JackpotTopPanelVisible { get; set; }
		public virtual bool TelraniaRewardsButtonHidden { get; set; }

		public virtual bool CustomSaleButtonSupported => false;

		/// <summary>
		/// These holder and button properties default to null, so code that reads them has to
		/// handle a subclass that supplies no node.
		/// </summary>
		public virtual RenderStatesNode Vault2TimerHolder => null;
		public virtual bool VaultTimerShouldBeShownAsSmall { get; set; }
		public virtual string VaultTimerAppearanceState { get; set; }

		public virtual ControlNode Menu => null;
		public virtual Widgets.ButtonNode Vault2Button => null;
		public virtual Widgets.ButtonNode Vault2IndicatorButton => null;
		public virtual ControlNode StatusBoostTooltip => null;
		public virtual ControlNode XpBarHolder => null;
		public virtual LinearLayoutGroupNode QuestsIndicatorsHolder => null;
		public virtual ContainerNode StdWidgetHolder => null;
		public virtual ControlNode BoostTooltipPlaceholder => null;
		public virtual ControlNode BoostTooltipSwitchHolder => null;
		public virtual ControlNode BoostBuyButtonHolder => null;
		public virtual ContainerNode TournamentsPlaceHolder => null;
		public virtual LinearLayoutGroupNode LobbySidePanelPlaceHolder => null;
		public virtual ControlNode PegasusToasterHolder => null;
		public virtual ControlNode LevelUpToasterHolder => null;
		public virtual LinearLayoutGroupNode PetToasterHolder => null;
		public virtual ContainerNode PetWashMeToasterHolder => null;
		public virtual ControlNode WashMeCoinsUpdateAnimationHolder => null;
		public virtual ContainerNode VipCenterButtonHolder => null;
		public virtual ContainerNode NewsFeedButtonHolder => null;
		public virtual ContainerNode HotShotsButtonHolder => null;
		public virtual ContainerNode CoinsAnimationHolder => null;
		public virtual ContainerNode StoreAndDealHolder => null;
		public virtual ContainerNode BoostModeFxHolder => null;
		public virtual ContainerNode LeftButtonsHolder => null;
		public virtual ContainerNode VaultHolder => null;
		public virtual ContainerNode InboxIconHolder => null;
		public virtual ContainerNode CoinsBonusHolder => null;
		public virtual LinearLayoutGroupNode VerticalMenuHolder => null;
		public virtual ControlNode Vault2InitialTooltip => null;
		public virtual ControlNode Vault2PromotionTooltip => null;
		public virtual ControlNode Vault2LockedTooltipPlaceholder => null;
		/// <summary>
		/// Required nodes; UpdateCoins and UpdateGems write into them without null checks.
		/// </summary>
		protected abstract AbstractTextRendererNode CoinsBalance { get; }
		protected abstract AbstractTextRendererNode GemsBalanceBig { get; }
		protected abstract AbstractTextRendererNode GemsBalanceSmall { get; }
		protected abstract Widgets.ButtonNode MenuButton { get; }
		protected abstract Widgets.ButtonNode CoinsBalanceButton { get; }
		/// <summary>
		/// Optional; CoinsBonusReadyRibbonClicked checks it for null before subscribing.
		/// </summary>
		protected virtual Widgets.ButtonNode BonusReadyRibbonButton => null;
		/// <summary>
		/// Returns the control itself as the ITopPanel container node.
		/// </summary>
		public ContainerNode Node => this;

		public TopPanelBaseV2(ContainerNode root) : base(root)
		{
		}

		/// <summary>
		/// Hooks with empty bodies: calling one on a subclass that does not override it has no
		/// effect.
		/// </summary>
		public virtual void SwitchToState(TopPanelState state)
		{
		}

		public virtual void SetSalesButtonAsset(WebImageNode button)
		{
		}

		public virtual void StartBlink()
		{
		}

		public virtual void StopBlink()
		{
		}

		public virtual void UpdateInbox()
		{
		}

		public virtual void UpdatePersonalOfferState(DateTime expirationTime)
		{
		}

		public virtual void UpdatePromotions(StatusBoostInfo statusBoostInfo)
		{
		}

		public virtual void SwitchToTrsState(TrsStatusType currentStatus)
		{
		}

		public virtual void UpdateSaleTime()
		{
		}

		public virtual void AddJackpotTopPanel(AbstractNode jpTopPanel, AbstractNode jpButton)
		{
		}

		public virtual void JackpotTopPanelAnimationShow()
		{
		}

		public virtual void JackpotTopPanelAnimationHide()
		{
		}

		public virtual void PlaySound()
		{
		}


		public virtual void UpdateDailyStoreBonus(bool isAvailable)
		{
		}

		/// <summary>
		/// maxCount defaults to 99 for overrides; the base body ignores both arguments.
		/// </summary>
		public virtual void SetVipChatMessagesCount(int count, int maxCount = 99)
		{
		}

		public virtual void SwitchMenuBtnToDefaultState()
		{
		}

		/// <summary>
		/// Both async hooks return an already completed task, so awaiting the base version finishes
		/// at once.
		/// </summary>
		public virtual Task ShineCoinsAsync(CancellationToken ctc)
			=> Task.CompletedTask;

		public virtual Task InitializeAsync(IGameSession gameSession, TopPanelBuyButton buyButton)
			=> Task.CompletedTask;

		public virtual void ShowNewStorePoRibbon()
		{
		}

		public virtual void HideNewStorePoRibbon()
		{
		}

		public virtual void SetNewStoreRibbonLeft()
		{
		}

		public virtual void SetNewStoreRibbonRight()
		{
		}

		public virtual void LobbySidePanelClosed()
		{
		}

		public virtual void DisableBalanceRefillBtn()
		{
		}

		public virtual void EnableBalanceRefillBtn()
		{
		}

		public virtual void ShowBalanceRefillBtn()
		{
		}

		public virtual void HideBalanceRefillBtn()
		{
		}

		public virtual void ShowGemsBalanceArea()
		{
		}

		public virtual void HideGemsBalanceArea()
		{
		}

		public virtual void SetVault2WidgetState(bool isMaintenance, bool isMaxedOut, bool isResourceAvailable, bool isFeatureOpened, bool balanceIncreased = false, bool isInitialState = false)
		{
		}

		public virtual void ShowVaultTimer()
		{
		}

		public virtual void HideVaultTimer()
		{
		}

		public virtual void ShowVaultTimerAnimation()
		{
		}

		public virtual void SetVaultTimerDays(int days)
		{
		}

		public virtual void SetVaultTimerTime(int hours, int minutes)
		{
		}

		public virtual void ShowVerticalMenu()
		{
		}

		public virtual void HideVerticalMenu()
		{
		}

		public virtual void ShowBonusReadyRibbon()
		{
		}

		public virtual void HideBonusReadyRibbon()
		{
		}

		/// <summary>
		/// Forwards to CoinsBalanceButton, reading it again on each add and remove. If it is null
		/// at add time the handler is dropped without any error.
		/// </summary>
		public event Action CoinsBalanceClicked
		{
			add { if (CoinsBalanceButton != null) CoinsBalanceButton.Clicked += value; }
			remove { if (CoinsBalanceButton != null) CoinsBalanceButton.Clicked -= value; }
		}

		public event Action CoinsBonusReadyRibbonClicked
		{
			add { if (BonusReadyRibbonButton != null) BonusReadyRibbonButton.Clicked += value; }
			remove { if (BonusReadyRibbonButton != null) BonusReadyRibbonButton.Clicked -= value; }
		}


		public void UpdateCoins(long value)
		{
			CoinsBalance.TextRenderer.Text = value.ToCommaSeparatedString();
		}

		/// <summary>
		/// Puts the formatted value in one field and clears the other, so only one shows text.
		/// 12345 gives "12345" (5 characters) and goes to the small field; 123456 gives 6 and goes
		/// to the big field. A fractional value counts its decimal point and digits: 1234.5 has 6
		/// characters and goes to the big field.
		/// </summary>
		public void UpdateGems(double value)
		{
			if (value.ToString().Length >= GemsBalanceDisplayThreshold)
			{
				GemsBalanceBig.TextRenderer.Text = value.ToCommaSeparatedString();
				GemsBalanceSmall.TextRenderer.Text = string.Empty;
			}
			else
			{
				GemsBalanceSmall.TextRenderer.Text = value.ToCommaSeparatedString();
				GemsBalanceBig.TextRenderer.Text = string.Empty;
			}
		}

		/// <summary>
		/// Explicit interface member that reports the base control's disposed flag through
		/// ITopPanel.
		/// </summary>
		bool ITopPanel.IsDisposed => base.IsDisposed;
	}
}
