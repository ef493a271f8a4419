/*
 * Top bar UI control bound to a loaded scene layout. It exposes the scene's holder nodes so other
 * UI can attach widgets, turns button clicks into public events, and drives visuals by sending
 * events to node state machines. The constructor only stores services. OnInitialize then wires the
 * buttons that are always present and picks the back-button variant by feature flag, and
 * InitializeAsync attaches the buy button, builds the menu layout and wires the menu and sound.
 * Offer availability, the menu-open flag and the vault-timer appearance are kept on the instance,
 * so repeated calls animate only on transitions.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.Promotions.Types;
using ZALVETIA.Common.Model.Utils;
using ZALVETIA.Common.UI.UserInterface;
using ZALVETIA.Common.UI.UserInterface.TopPanel;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Managers.TotalRewardSocial;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UserInterface.TopPanel
{
	[SceneResource("Panels/Top/sceneLandscape.object")]
	[Obsolete("This class will be replaced by TopPanelV2UiControl after LobbyCustomization goes live!")]
	public partial class TopPanel : LayoutUiControl, ITopPanel, IVault2TopPanelWidget, IDisposable, ISkinableHeader
	{
		private IGameSession _gameSession;
		/// <summary>
		/// Last offer availability pushed to the buy view and the sale button, starting false.
		/// UpdatePersonalOfferState compares against it so those updates run only when availability
		/// flips.
		/// </summary>
		private Boolean _saleShown;
		/// <summary>
		/// Points at either _leftBtnSmall or _leftBtn, chosen once in OnInitialize by the
		/// OutbackAdventure flag. Every later back-button call and the Dispose unhook go through
		/// this field.
		/// </summary>
		private ButtonNode _backBtn;

		/// <summary>
		/// True while the menu animation is on. The menu button flips it, and LobbySidePanelClosed
		/// and SwitchMenuBtnToDefaultState force it false.
		/// </summary>
		protected Boolean _isShowed = false;
		/// <summary>
		/// The options and about buttons come from the menu layout by name in InitializeAsync and
		/// stay null before it, which is why Dispose checks them for null.
		/// </summary>
		private ButtonNode _optionsBtn;
		private ButtonNode _aboutBtn;

		/// <summary>
		/// The status boost view is built in OnInitialize and the buy coins view in
		/// InitializeAsync. UpdatePromotions, UpdateDailyStoreBonus and UpdatePersonalOfferState
		/// forward to them, so that setup must have run first.
		/// </summary>
		private BuyCoinsView _buyCoinsView;
		private StatusBoostView _statusBoostView;

		public event Action RewardsClick;
		public event Action BackClick;
		public event Action OptionsClick;
		public event Action AboutClick;
		public event Action BuyCoinsClick;
		public event Action PersonalOfferClick;
		public event Action MenuButtonClick;
		public event Action FullScreenClick;
		public event Action VipBoxClick;
		public event Action BalanceRefillClick;

		private readonly IEventAggregator _eventAggregator;
		private readonly IFeaturesChecker _featureChecker;
		private readonly IDispatcher _dispatcher;
		private readonly SoundManager _soundManager;
		/// <summary>
		/// Rebuilt by CreateSalesCountdown each time an unexpired offer is reported; UpdateSaleTime
		/// drives it.
		/// </summary>
		private Countdown _saleCountdown;
		private readonly IUiControlFactory _controlFactory;
		private TopPanelBuyButton _buyButton;
		/// <summary>
		/// The protected node fields below are filled by InitializeComponents, each looked up by
		/// its scene id.
		/// </summary>
		protected LinearLayoutGroupNode _petToasterHolder;
		protected LinearLayoutGroupNode _questsIndicatorsHolder;
		protected ControlNode _jackpotHolder;
		protected LinearLayoutGroupNode _menuHolder;
		protected ContainerNode _petWashMeToasterHolder;
		protected ContainerNode _topPanelBg_holder;
		protected ButtonNode _menuButton;
		protected ControlNode _menuAnimationButton;
		protected ControlNode _tipGifts;
		protected ControlNode _menu;
		protected ControlNode _hotShotsHolder;
		protected ControlNode _collectiblesToasterPlaceholder;
		protected ControlNode _vipBoxIndexMessagesBurger;
		protected ControlNode _notificationVipBox;
		protected ControlNode _vipIconHolder;
		protected ContainerNode _newsIconHolder;
		protected ControlNode _leftElementsPositionStates;
		protected ControlNode _tournamentsIconPlaceholder;
		protected ControlNode _buyBtnHolder;
		protected ControlNode _buttonTransitionAnim;
		protected ControlNode _storeSpecialOfferPosition;
		protected ControlNode _xpBarHolder;
		protected ControlNode _quicklyBalanceRefillBtnStates;
		protected ControlNode _washMeCoinsAnimation;
		protected ControlNode _levelUpToasterPlaceholder;
		protected ContainerNode _stdWidgetHolder;
		protected ContainerNode _jpPanelHolder;
		protected ContainerNode _collapseBtn;
		protected ContainerNode _gifts;
		protected NinePatchNode _menuBg;
		protected ButtonNode _btnFake;
		protected ContainerNode _menuBtnHolder;
		protected ControlNode _menuTipGifts;
		protected BitmapTextNode _numberVIPBoxMessages;
		protected ContainerNode _num;
		protected ButtonNode _notificationVipBoxBtn;
		protected ControlNode _boostBuyButtonHolder;
		protected ControlNode _animationCollect;
		protected ControlNode _coinsTxtStates;
		protected ControlNode _boostTooltipPlaceholder;
		protected ControlNode _boostTooltipSwitchHolder;
		protected ControlNode _statusBoostTooltip;
		protected ControlNode _vault2Image;
		protected ButtonNode _vault2IndicatorBtn;
		protected ControlNode _vault2IndicatorTooltip;
		protected ControlNode _timerVaultAppearance;
		protected ControlNode _vault2Tooltips;
		protected ControlNode _vault2LockedTooltipPlaceholder;
		protected ButtonNode _telraniaRewardsBtn;
		protected ButtonNode _leftBtn;
		protected ControlNode _coinsAnimationHolder;
		protected BitmapTextNode _gemsBalance;
		protected ButtonNode _leftBtnSmall;
		protected ContainerNode _iconShowPlaceholder;
		protected ControlNode _storeSpecialOffer;
		protected ButtonNode _quicklyBalanceRefillBtn;
		protected BitmapTextNode _numberGifts;
		protected ContainerNode _menuTipGiftsGifts;
		protected BitmapTextNode _mailAmount;
		protected ControlNode _soundCoinsBalance;
		protected BitmapTextNode _coins;
		protected ControlNode _statusBoostStates;
		protected SpriteNode _main_lock;
		protected ControlNode _improvedLabelVault2;
		protected ButtonNode _vault2Btn;
		protected ControlNode _vault2ButtonStates;
		protected ControlNode _vaultIndicatorTooltipStates;
		protected ControlNode _timerVault;
		protected BitmapTextNode _coinsAmountTxt;
		protected ContainerNode _coin;
		protected ControlNode _statesTooltip;
		protected ControlNode _prMod;
		protected ButtonNode _statusBoostPromotionsBtn;
		protected BitmapTextNode _giftsNumberGifts;
		protected BitmapTextNode _status_points_txt;
		protected BitmapTextNode _bottomText;
		protected BitmapTextNode _moreCoinsTxt;
		protected BitmapTextNode _topText;
		protected BitmapTextNode _doubleSeedTxt;
		protected BitmapTextNode _minutes;
		protected BitmapTextNode _hours;
		protected BitmapTextNode _days;
		protected ButtonNode _unlockBtn;
		protected ControlNode _statesTimer;
		protected ControlNode _statusBoostPromoButtonStates;
		protected IReadOnlyCollection<BitmapTextNode> _vaultIndicatorTooltipStatessymbol;
		protected BitmapTextNode _unlockTxt;
		protected BitmapTextNode _statesTimerminutes;
		protected BitmapTextNode _statesTimerhours;
		protected BitmapTextNode _statesTimerdays;
		protected BitmapTextNode _statusBoostPromoButtonStatesstatus_points_txt;

		/// <summary>
		/// Reads and writes the holder's Visible flag directly, apart from the jackpot state events
		/// sent by the JackpotTopPanelAnimation methods.
		/// </summary>
		public Boolean JackpotTopPanelVisible
		{
			get { return _jackpotHolder.Visible; }
			set { _jackpotHolder.Visible = value; }
		}
		
		public ITopPanelMenuLayout MenuLayout { get; private set; }
		
		/// <summary>
		/// Size of the scene object's bounding rectangle.
		/// </summary>
		public Size PanelSize
		{
			get
			{
				return _sceneObject.BoundingRect.Size();
			}
		}

		public ContainerNode RootNode => (ContainerNode)_sceneObject;

		/// <summary>
		/// Returns the control itself as the container node, while RootNode is the loaded scene
		/// object cast to a container.
		/// </summary>
		public ContainerNode Node => this;

		public ControlNode XpBarHolder
		{
			get { return _xpBarHolder; }
		}

		public ControlNode Vault2InitialTooltip
		{
			get { return _vault2Tooltips; }
		}

		public ControlNode Vault2PromotionTooltip
		{
			get { return _vault2IndicatorTooltip; }
		}

		public ControlNode Vault2LockedTooltipPlaceholder
		{
			get { return _vault2LockedTooltipPlaceholder; }
		}

		public ButtonNode Vault2Button
		{
			get { return _vault2Btn; }
		}

		public ButtonNode Vault2IndicatorButton
		{
			get { return _vault2IndicatorBtn; }
		}

		public RenderStatesNode Vault2TimerHolder { get; }

		public ControlNode VipBoxMessagesBubble
		{
			get { return _vipBoxIndexMessagesBurger; }
		}

		public BitmapTextNode VipBoxMessagesText
		{
			get { return _numberVIPBoxMessages; }
		}

		public ControlNode StatusBoostTooltip
		{
			get { return _statusBoostTooltip; }
		}

		public Boolean TrsEnabled { get; set; }

		public ControlNode BoostTooltipPlaceholder
		{
			get { return _boostTooltipPlaceholder; }
		}

		public ControlNode BoostTooltipSwitchHolder
		{
			get { return _boostTooltipSwitchHolder; }
		}

		public ControlNode BoostBuyButtonHolder
		{
			get { return _boostBuyButtonHolder; }
		}

		public LinearLayoutGroupNode QuestsIndicatorsHolder
		{
			get { return _questsIndicatorsHolder; }
		}

		public ContainerNode StdWidgetHolder
		{
			get { return _stdWidgetHolder; }
		}

		public ControlNode Menu
		{
			get { return _menu; }
		}

		public ButtonNode MenuButton
		{
			get { return _menuButton; }
		}

		public ContainerNode TournamentsPlaceHolder
		{
			get { return _iconShowPlaceholder; }
		}

		public LinearLayoutGroupNode LobbySidePanelPlaceHolder
		{
			get { return _menuHolder; }
		}

		public ControlNode PegasusToasterHolder
		{
			get { return _collectiblesToasterPlaceholder; }
		}

		public ControlNode LevelUpToasterHolder
		{
			get { return _levelUpToasterPlaceholder; }
		}

		public LinearLayoutGroupNode PetToasterHolder
		{
			get { return _petToasterHolder; }
		}

		public ContainerNode PetWashMeToasterHolder
		{
			get { return _petWashMeToasterHolder; }
		}

		public ControlNode WashMeCoinsUpdateAnimationHolder
		{
			get { return _washMeCoinsAnimation; }
		}

		public ContainerNode VipCenterButtonHolder
		{
			get { return _vipIconHolder; }
		}

		public ContainerNode NewsFeedButtonHolder
		{
			get { return _newsIconHolder; }
		}

		public ContainerNode HotShotsButtonHolder
		{
			get { return _hotShotsHolder; }
		}

		public SlotsGame SlotsGame
		{
			get { return (SlotsGame)Game; }
		}

		public ContainerNode CoinsAnimationHolder
		{
			get { return _coinsAnimationHolder;}
		}

		public ContainerNode BuyButtonHolder
		{
			get { return _buyBtnHolder;}
		}

		public ContainerNode StoreAndDealHolder { get; }

		public ContainerNode BoostModeFxHolder { get; }

		public ContainerNode VaultHolder { get; }

		public ContainerNode LeftButtonsHolder { get; }

		public ContainerNode InboxIconHolder { get; }

		public ContainerNode CoinsBonusHolder { get; }

		/// <summary>
		/// Read by ShowVaultTimer and ShowVaultTimerAnimation to pick the small timer states over
		/// the normal ones.
		/// </summary>
		public Boolean VaultTimerShouldBeShownAsSmall { get; set; }

		public virtual Boolean CustomSaleButtonSupported { get { return true; } }

		/// <summary>
		/// Records whether the normal timer show animation has already played. It starts empty so
		/// the first ShowVaultTimer animates, and HideVaultTimer resets it.
		/// </summary>
		public String VaultTimerAppearanceState { get; set; } = String.Empty;
		
		public event Action CoinsBalanceClicked;

		public event Action CoinsBonusReadyRibbonClicked;

		/// <summary>
		/// Set-only. True sends the hide state to the rewards button and false sends up, whereas
		/// HideTelraniaRewardsButton flips the node's Hidden flag instead.
		/// </summary>
		public Boolean TelraniaRewardsButtonHidden
		{
			set
			{
				if (value)
				{
					TelraniaRewardsBtn_Hide();
				}
				else
				{
					TelraniaRewardsBtn_Up();
				}
			}
		}

		public ContainerNode BackgroundHolder => _topPanelBg_holder;

		/// <summary>
		/// Only stores the services; button wiring waits for OnInitialize and InitializeAsync.
		/// </summary>
		public TopPanel(ContainerNode node, IFeaturesChecker featureChecker, IEventAggregator eventAggregator, IDispatcher dispatcher, IUiControlFactory controlFactory, SoundManager soundManager) : 
			base(node)
		{
			_soundManager = soundManager;
			_dispatcher = dispatcher;
			_featureChecker = featureChecker;
			_eventAggregator = eventAggregator;
			_controlFactory = controlFactory;
		}

		/// <summary>
		/// The OutbackAdventure flag selects the small shine state, matching the small back button
		/// chosen in OnInitialize. The returned task comes from posting that event with the given
		/// token.
		/// </summary>
		public Task ShineCoinsAsync(CancellationToken ctc)
		{
			return _coinsTxtStates.PostStateMachineEventAsync(_featureChecker.IsEnabled(FeatureType.OutbackAdventure) ? States.ShineCoinsSmall : States.ShineCoins, ctc);
		}

		/// <summary>
		/// Passes a count of zero to both gift tips: the one on the panel and the one inside the
		/// menu.
		/// </summary>
		public void UpdateInbox()
		{
			UIUtils.SetTipCount(_menuTipGifts, _giftsNumberGifts, 0, false);
			UIUtils.SetTipCount(_tipGifts, _numberGifts, 0, false);
		}

		/// <summary>
		/// Keeps the buy button and adds it under the buy-button holder. While this is unset, the
		/// sale countdown, sale state and custom asset methods do nothing.
		/// </summary>
		private void SetBuyButton(TopPanelBuyButton buyButton)
		{
			_buyButton = buyButton;
			_buyBtnHolder.AddChild(_buyButton);
		}

		/// <summary>
		/// With no buy button there is no text to update, so no countdown is made. Remaining time
		/// is recomputed from DateTime.Now, and hours are not wrapped at a day: 1 day 2 h 3 min 4 s
		/// left shows "26:03:04". The last callback blanks the text.
		/// </summary>
		private void CreateSalesCountdown(DateTime offerExpirationTime)
		{
			if (_buyButton == null)
			{
				return;
			}

			_saleCountdown = new Countdown(() => offerExpirationTime - DateTime.Now, t =>
			{
				_buyButton.SaleTimeText.TextRenderer.Text = $@"{(int)t.TotalHours:00}:{t:mm\:ss}";
			}, () => _buyButton.SaleTimeText.TextRenderer.Text = String.Empty);
		}

		public void UpdatePromotions(StatusBoostInfo statusBoostInfo)
		{
			_statusBoostView.Update(statusBoostInfo);
		}

		public void UpdateDailyStoreBonus(Boolean isAvailable)
		{
			_buyCoinsView.UpdateDailyStoreBonus(isAvailable);
		}

		/// <summary>
		/// An offer is available when its expiration is after the current local time. The countdown
		/// is rebuilt on every available call, but the view and button change only when
		/// availability differs from _saleShown.
		/// </summary>
		public void UpdatePersonalOfferState(DateTime expirationTime)
		{
			var isAvailable = expirationTime > DateTime.Now;
			if (isAvailable)
			{
				CreateSalesCountdown(expirationTime);
			}

			// Example: two calls with the same future time create two countdowns, yet only the
			// first one updates the view and shows the sale button.
			if (isAvailable == _saleShown) return;

			_saleShown = isAvailable;
			_buyCoinsView.UpdatePersonalOffer(isAvailable);
			// The buy view has already been updated at this point, so it follows the offer even
			// without a buy button.
			if (_buyButton == null)
			{
				return;
			}

			if (isAvailable)
			{
				_buyButton.SaleBtn_Up();
			}
			else
			{
				_buyButton.SaleBtn_Hide();
			}
		}

		/// <summary>
		/// The button goes into the collapse holder and the panel into the panel holder, both
		/// inside the jackpot holder.
		/// </summary>
		public void AddJackpotTopPanel(AbstractNode jpTopPanel, AbstractNode jpButton)
		{
			_collapseBtn.AddChild(jpButton);
			_jpPanelHolder.AddChild(jpTopPanel);
		}

		/// <summary>
		/// Does nothing when a subclass turns off custom sale buttons or no buy button is set. A
		/// non-null image switches the background to its custom state. Null removes any image,
		/// disposing it and clearing its texture, and restores the normal background.
		/// </summary>
		public void SetSalesButtonAsset(WebImageNode button)
		{
			if (!CustomSaleButtonSupported)
			{
				return;
			}
			
			if (_buyButton == null)
			{
				return;
			}

			if (button != null)
			{
				_buyButton.ButtonBackground_Custom();
				// The swap runs on the next frame, after the custom state has been sent;
				// SetSingleChild disposes whatever image was there and clears its texture.
				Game.ExecuteOnNextFrame(
					() => _buyButton.ButtonBgHolder.SetSingleChild(button, ComponentRemoveMode.DisposeAndClearTexture));
			}
			else
			{
				_buyButton.ButtonBgHolder.RemoveAllChildren(ComponentRemoveMode.DisposeAndClearTexture);
				_buyButton.ButtonBackground_Normal();
			}
		}

		public void JackpotTopPanelAnimationHideOnlyPanel()
		{
			JackpotHolder_HideOnlyPanel();
		}

		public void JackpotTopPanelAnimationShowOnlyPanel()
		{
			JackpotHolder_ShowOnlyPanel();
		}

		public void JackpotTopPanelAnimationHide()
		{
			JackpotHolder_HideWithButton();
		}

		public void JackpotTopPanelAnimationShow()
		{
			JackpotHolder_ShowWithButton();
		}

		/// <summary>
		/// Uses node fields already found by InitializeComponents. The TRS badge starts at the
		/// without-status state, and the OutbackAdventure flag decides which back button gets the
		/// click handler for the control's lifetime.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();

			_menuButton.Clicked += OnMenuButtonClicked;

			_statusBoostView = new StatusBoostView(_statusBoostPromotionsBtn, _eventAggregator, "statusBoostPromoButtonStates");
			_notificationVipBoxBtn.Clicked += OnVipBoxBtnClicked;
			SwitchToTrsState(TrsStatusType.WithoutStatus);
			_backBtn = _featureChecker.IsEnabled(FeatureType.OutbackAdventure) ? _leftBtnSmall : _leftBtn;
			_backBtn.Clicked += OnBackBtnClicked;
			_telraniaRewardsBtn.Clicked += OnRewardsBtnClicked;
			_quicklyBalanceRefillBtn.Clicked += OnBalanceRefillBtnClicked;
		}

		/// <summary>
		/// The names must match buttons the menu layout creates. InitializeAsync calls this only
		/// after the layout has finished its own async setup.
		/// </summary>
		private void LoadMenuButtons()
		{
			_optionsBtn = MenuLayout.GetButtonByName("SETTINGS");
			_aboutBtn = MenuLayout.GetButtonByName("ABOUT");
		}

		private void OnRewardsBtnClicked() => RewardsClick?.Invoke();

		private void OnBackBtnClicked() => BackClick?.Invoke();

		private void OnBuyBtnClicked() => BuyCoinsClick?.Invoke();

		private void OnSaleBtnClicked() => PersonalOfferClick?.Invoke();

		private void OnOptionsBtnClicked() => OptionsClick?.Invoke();

		private void OnAboutBtnClicked() => AboutClick?.Invoke();

		private void OnVipBoxBtnClicked() => VipBoxClick?.Invoke();

		private void OnBalanceRefillBtnClicked() => BalanceRefillClick?.Invoke();

		/// <summary>
		/// Toggles the animation before raising MenuButtonClick, so handlers already see the new
		/// _isShowed value.
		/// </summary>
		protected void OnMenuButtonClicked()
		{
			SwitchMenuButtonState();
			MenuButtonClick?.Invoke();
		}

		/// <summary>
		/// Turns the animation off only when it is on, so closing an already closed panel sends
		/// nothing.
		/// </summary>
		public void LobbySidePanelClosed()
		{
			if (_isShowed)
			{
				MenuAnimationButton_AnimationOff();
				_isShowed = false;
			}	
		}

		/// <summary>
		/// Alternates on and off with each press, keeping _isShowed matched to the last event sent.
		/// </summary>
		private void SwitchMenuButtonState()
		{
			if (!_isShowed)
			{
				MenuAnimationButton_AnimationOn();
				_isShowed = true;
				return;
			}
			MenuAnimationButton_AnimationOff();
			_isShowed = false;
		}

		/// <summary>
		/// Unlike LobbySidePanelClosed, this sends the off event even when the menu is already
		/// closed.
		/// </summary>
		public void SwitchMenuBtnToDefaultState()
		{
			MenuAnimationButton_AnimationOff();
			_isShowed = false;
		}

		/// <summary>
		/// Blinking is the collect animation's visible state; StopBlink sends it hide.
		/// </summary>
		public void StartBlink()
		{
			_animationCollect.PostStateMachineEvent(States.VisibleTrue);
		}

		public void StopBlink()
		{
			_animationCollect.PostStateMachineEvent(States.Hide);
		}

		public virtual void UpdateCoins(Int64 value)
		{
			_coins.TextRenderer.Text = value.ToCommaSeparatedString();
		}

		public virtual void UpdateGems(Double value)
		{
			_gemsBalance.TextRenderer.Text = value.ToCommaSeparatedString();
		}

		/// <summary>
		/// Advances the countdown made by CreateSalesCountdown. That countdown exists only after an
		/// unexpired offer has been reported while a buy button was set.
		/// </summary>
		public void UpdateSaleTime()
		{
			_saleCountdown.Update();
		}

		/// <summary>
		/// Second stage of setup, after OnInitialize, and the order matters. The buy button must be
		/// set before BuyCoinsView wraps it. The menu layout must finish initializing and be placed
		/// before its buttons are looked up and hooked.
		/// </summary>
		public async Task InitializeAsync(IGameSession gameSession, TopPanelBuyButton buyButton)
		{
			_gameSession = gameSession;
			SetBuyButton(buyButton);
			_buyCoinsView = new BuyCoinsView(_buyButton.BuyButton, _featureChecker);
			_buyCoinsView.Clicked += OnBuyBtnClicked;
			_buyButton.SaleButton.Clicked += OnSaleBtnClicked;
			MenuLayout = new TopPanelMenuLayout(_menuBg, RootNode.Game, _controlFactory);
			await MenuLayout.InitializeAsync();
			_menuBtnHolder.SetSingleChild(MenuLayout.AsSceneObject);
			LoadMenuButtons();
			_optionsBtn.Clicked += OnOptionsBtnClicked;
			_aboutBtn.Clicked += OnAboutBtnClicked;
			// Includes _backBtn, which OnInitialize must already have chosen.
			_soundManager.Subscribe(_optionsBtn, _aboutBtn, _menuButton, _buyButton.BuyButton, _buyButton.SaleButton, _backBtn, _telraniaRewardsBtn);
		}

		public void PlaySound()
		{
			SoundCoinsBalance_PlaySound();
		}

		/// <summary>
		/// Checks run in priority order and the first match wins: maintenance, then locked, then
		/// static when the resource is missing, then maxed out, then cycle for the initial state,
		/// then fly for a balance rise, else static. Example: opened, resource present, not maxed,
		/// with initial and balance-increased both true, gives cycle.
		/// </summary>
		public void SetVault2WidgetState(Boolean isMaintenance, Boolean isMaxedOut, Boolean isResourceAvailable, Boolean isFeatureOpened, Boolean balanceIncreased = false, Boolean isInitialState = false)
		{
			if (isMaintenance)
			{
				Vault2Image_ShowMaintenance();
			}
			else if (!isFeatureOpened)
			{
				Vault2Image_ShowLocked();
			}
			else if (!isResourceAvailable)
			{
				Vault2Image_ShowStatic();
			}
			else if (isMaxedOut)
			{
				Vault2Image_ShowMaxedOut();
			}
			else if (isInitialState)
			{
				Vault2Image_ShowCycle();
			}
			else if (balanceIncreased)
			{
				Vault2Image_ShowFly();
			}
			else
			{
				Vault2Image_ShowStatic();
			}

			// A locked vault leaves the improved label as it was; only an opened one has the label
			// set from the feature flag.
			if (!isFeatureOpened)
			{
				return;
			}

			if (_featureChecker.IsEnabled(FeatureType.ImprovedLabelVaultTopPanel))
			{
				ImprovedLabelVault2_On();
			}
			else
			{
				ImprovedLabelVault2_Off();
			}
		}

		/// <summary>
		/// The small form always posts its static state. Otherwise the first call after a hide
		/// plays the show animation and records it, and later calls post static, so repeated calls
		/// do not replay the animation.
		/// </summary>
		public void ShowVaultTimer()
		{
			if (VaultTimerShouldBeShownAsSmall)
			{
				TimerVaultAppearance_StaticSmall();
				return;
			}

			if (VaultTimerAppearanceState != States.Show)
			{
				TimerVaultAppearance_Show();
				VaultTimerAppearanceState = States.Show;
				return;
			}

			TimerVaultAppearance_Static();
		}

		/// <summary>
		/// Sends both hide events so the timer is hidden whichever form was shown, and clears the
		/// record so the next ShowVaultTimer animates again.
		/// </summary>
		public void HideVaultTimer()
		{
			VaultTimerAppearanceState = String.Empty;
			TimerVaultAppearance_HideSmall();
			TimerVaultAppearance_Hide();
		}

		/// <summary>
		/// Sends show-small when the timer should be small, otherwise hide-small to drop the small
		/// form.
		/// </summary>
		public void ShowVaultTimerAnimation()
		{
			if (VaultTimerShouldBeShownAsSmall)
			{
				TimerVaultAppearance_ShowSmall();
			}
			else
			{
				TimerVaultAppearance_HideSmall();
			}
		}

		/// <summary>
		/// Writes the day count as a number and switches the timer to its day layout.
		/// </summary>
		public void SetVaultTimerDays(Int32 days)
		{
			_days.TextRenderer.Number = days;
			TimerVault_Day();
		}

		/// <summary>
		/// Pads to two digits: 5 hours and 7 minutes read "05" and "07". Values of 100 or more
		/// print all their digits.
		/// </summary>
		public void SetVaultTimerTime(Int32 hours, Int32 minutes)
		{
			_hours.TextRenderer.Text = $"{hours:00}";
			_minutes.TextRenderer.Text = $"{minutes:00}";
			TimerVault_Hours();
		}

		/// <summary>
		/// With WelcomeBonusShowPrice on, the event names gain "_small", so "up3" becomes
		/// "up3_small", matching States.Up3Small. Lobby shows rewards and hides back; golden room
		/// and plugin hide rewards and show back in its up3 or up2 state. Any other state changes
		/// nothing.
		/// </summary>
		public void SwitchToState(TopPanelState state)
		{
			var up3 = States.Up3;
			var up2 = States.Up2;
			if (_featureChecker.IsEnabled(FeatureType.WelcomeBonusShowPrice))
			{
				up3 += "_small";
				up2 += "_small";
			}
			switch (state)
			{
				case TopPanelState.Lobby:
					TelraniaRewardsBtn_Up();
					_backBtn.PostStateMachineEvent(States.Hide);
					break;
				case TopPanelState.LobbyGoldenRoom:
					TelraniaRewardsBtn_Hide();
					_backBtn.PostStateMachineEvent(up3);
					break;
				case TopPanelState.Plugin:
					TelraniaRewardsBtn_Hide();
					_backBtn.PostStateMachineEvent(up2);
					break;

			}
		}
		
		public void SwitchToTrsState(TrsStatusType currentStatus)
		{
			var state = TrsStatusToStateConverter.ToStateString(currentStatus);
			_prMod.PostStateMachineEvent(state);
		}

		/// <summary>
		/// Zero resets the bubble to default. Otherwise the count is capped at maxCount (150 shows
		/// "99"). If the bubble already rests in its static state, the add-message animation plays
		/// instead of the first show.
		/// </summary>
		public void SetVipChatMessagesCount(Int32 count, Int32 maxCount = 99)
		{
			if (count == 0)
			{
				_notificationVipBox.PostStateMachineEvent(States.Default);
				return;
			}

			var hasMessages = _notificationVipBox.GetActiveStateId() == States.Static;
			_mailAmount.TextRenderer.Text = Math.Min(count, maxCount).ToString();
			_notificationVipBox.PostStateMachineEvent(hasMessages ? States.AddMessage : States.Show);
		}

		/// <summary>
		/// Controls the visibility of the rewards button.
		/// </summary>
		public void HideTelraniaRewardsButton(Boolean value) =>
			_telraniaRewardsBtn.Hidden = value;

		/// <summary>
		/// Each of these one-liners sends a single state event to its node through the matching
		/// state method.
		/// </summary>
		public void ShowNewStorePoRibbon() => StoreSpecialOffer_Show();

		public void HideNewStorePoRibbon() => StoreSpecialOffer_Hide();

		public void SetNewStoreRibbonLeft() => StoreSpecialOfferPosition_Left();

		public void SetNewStoreRibbonRight() => StoreSpecialOfferPosition_Right();

		public void ShowBalanceRefillBtn() => QuicklyBalanceRefillBtnStates_Show();

		public void HideBalanceRefillBtn() => QuicklyBalanceRefillBtnStates_Hide();

		public void ShowGemsBalanceArea() => LeftElementsPositionStates_WithGemsBalance();

		public void HideGemsBalanceArea() => LeftElementsPositionStates_Default();

		public void EnableBalanceRefillBtn() => QuicklyBalanceRefillBtn_Up();

		public void DisableBalanceRefillBtn() => QuicklyBalanceRefillBtn_Disable();

		/// <summary>
		/// Children of the XP bar holder are removed with their textures before the base dispose.
		/// When disposing, the menu layout and scene object are disposed and several click events
		/// lose their subscribers. The handlers on the menu, options, about, VIP box, back, rewards
		/// and refill buttons and on the buy view are also removed; options, about and buy view are
		/// null-checked because they exist only after InitializeAsync.
		/// </summary>
		protected override void Dispose(Boolean disposing)
		{
			_xpBarHolder.RemoveAllChildren(ComponentRemoveMode.DisposeAndClearTexture);
			base.Dispose(disposing);
			if (disposing)
			{
				MenuLayout?.Dispose();
				_sceneObject?.Dispose();

				RewardsClick = null;
				BackClick = null;
				OptionsClick = null;
				AboutClick = null;
				BuyCoinsClick = null;
				PersonalOfferClick = null;
				VipBoxClick = null;

				if (_optionsBtn != null)
				{
					_optionsBtn.Clicked -= OnOptionsBtnClicked;
				}

				if (_aboutBtn != null)
				{
					_aboutBtn.Clicked -= OnAboutBtnClicked;
				}
				
				_menuButton.Clicked -= OnMenuButtonClicked;
				if (_buyCoinsView != null)
				{
					_buyCoinsView.Clicked -= OnBuyBtnClicked;
				}
				_notificationVipBoxBtn.Clicked -= OnVipBoxBtnClicked;
				_backBtn.Clicked -= OnBackBtnClicked;
				_telraniaRewardsBtn.Clicked -= OnRewardsBtnClicked;
				_quicklyBalanceRefillBtn.Clicked -= OnBalanceRefillBtnClicked;
			}
		}
	}
}
