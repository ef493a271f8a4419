/*
 * Binds each named node of the loaded scene to a field and gives one method per node state, each
 * sending a fixed event string to that node's state machine. InitializeComponents looks nodes up
 * either from the scene root or from a parent already found, then calls the base version. States
 * holds the event strings, which these methods share with the other half of the class. That half
 * also posts them through PostStateMachineEvent and compares some of them with state ids.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Fsm;
using System;
using Monosyne.Ext;

namespace ZALVETIA.Common.UserInterface.TopPanel
{
	public partial class TopPanel
	{
		/// <summary>
		/// Each field is searched either from the scene root or from a parent field assigned
		/// earlier, so parents must stay ahead of their children in this sequence. The base
		/// initialization runs only after every lookup.
		/// </summary>
		protected override void InitializeComponents()
		{
			// Root-level lookups: these nodes are searched across the whole loaded scene.
			_petToasterHolder = _sceneObject.FindById<LinearLayoutGroupNode>("petToasterHolder");
			_questsIndicatorsHolder = _sceneObject.FindById<LinearLayoutGroupNode>("questsIndicatorsHolder");
			_jackpotHolder = _sceneObject.FindById<ControlNode>("JackpotHolder");
			_menuHolder = _sceneObject.FindById<LinearLayoutGroupNode>("menuHolder");
			_petWashMeToasterHolder = _sceneObject.FindById<ContainerNode>("petWashMeToasterHolder");
			_topPanelBg_holder = _sceneObject.FindById<ContainerNode>("topPanelBg_holder");
			_menuButton = _sceneObject.FindById<ButtonNode>("MenuButton");
			_menuAnimationButton = _sceneObject.FindById<ControlNode>("MenuAnimationButton");
			_tipGifts = _sceneObject.FindById<ControlNode>("TipGifts");
			_menu = _sceneObject.FindById<ControlNode>("Menu");
			_hotShotsHolder = _sceneObject.FindById<ControlNode>("hotShotsHolder");
			_collectiblesToasterPlaceholder = _sceneObject.FindById<ControlNode>("collectiblesToasterPlaceholder");
			_vipBoxIndexMessagesBurger = _sceneObject.FindById<ControlNode>("vipBoxIndexMessagesBurger");
			_notificationVipBox = _sceneObject.FindById<ControlNode>("notificationVipBox");
			_vipIconHolder = _sceneObject.FindById<ControlNode>("vipIconHolder");
			_newsIconHolder = _sceneObject.FindById<ContainerNode>("newsIconHolder");
			_leftElementsPositionStates = _sceneObject.FindById<ControlNode>("leftElementsPositionStates");
			_tournamentsIconPlaceholder = _sceneObject.FindById<ControlNode>("tournamentsIconPlaceholder");
			_buyBtnHolder = _sceneObject.FindById<ControlNode>("buyBtnHolder");
			_buttonTransitionAnim = _sceneObject.FindById<ControlNode>("buttonTransitionAnim");
			_storeSpecialOfferPosition = _sceneObject.FindById<ControlNode>("storeSpecialOfferPosition");
			_xpBarHolder = _sceneObject.FindById<ControlNode>("xpBarHolder");
			_quicklyBalanceRefillBtnStates = _sceneObject.FindById<ControlNode>("quicklyBalanceRefillBtnStates");
			_washMeCoinsAnimation = _sceneObject.FindById<ControlNode>("washMeCoinsAnimation");
			_levelUpToasterPlaceholder = _sceneObject.FindById<ControlNode>("levelUpToasterPlaceholder");
			_stdWidgetHolder = _sceneObject.FindById<ContainerNode>("stdWidgetHolder");
			// From here on, lookups are scoped to a parent found above; the jackpot panel and
			// collapse button are searched inside JackpotHolder.
			_jpPanelHolder = _jackpotHolder.FindById<ContainerNode>("JpPanelHolder");
			_collapseBtn = _jackpotHolder.FindById<ContainerNode>("CollapseBtn");
			// The id "Gifts" is searched twice under different parents, TipGifts here and
			// MenuTipGifts below, which yields two separate nodes.
			_gifts = _tipGifts.FindById<ContainerNode>("Gifts");
			// The menu background, a placeholder button and the holder for the menu layout are all
			// found under Menu. TopPanelMenuLayout is built on menuBg and placed into
			// menuBtnHolder.
			_menuBg = _menu.FindById<NinePatchNode>("menuBg");
			_btnFake = _menu.FindById<ButtonNode>("btnFake");
			_menuBtnHolder = _menu.FindById<ContainerNode>("menuBtnHolder");
			_menuTipGifts = _menu.FindById<ControlNode>("MenuTipGifts");
			// Text node for the burger message count, exposed as VipBoxMessagesText.
			_numberVIPBoxMessages = _vipBoxIndexMessagesBurger.FindById<BitmapTextNode>("NumberVIPBoxMessages");
			_num = _notificationVipBox.FindById<ContainerNode>("num");
			// Button inside the VIP box notification; its click is raised as VipBoxClick.
			_notificationVipBoxBtn = _notificationVipBox.FindById<ButtonNode>("notificationVipBoxBtn");
			// Most left-side widgets are children of leftElementsPositionStates, including both
			// back buttons, the coins text and the vault, boost and rewards nodes. That parent
			// switches between the default and gems-balance layouts.
			_boostBuyButtonHolder = _leftElementsPositionStates.FindById<ControlNode>("BoostBuyButtonHolder");
			_animationCollect = _leftElementsPositionStates.FindById<ControlNode>("AnimationCollect");
			_coinsTxtStates = _leftElementsPositionStates.FindById<ControlNode>("coinsTxtStates");
			_boostTooltipPlaceholder = _leftElementsPositionStates.FindById<ControlNode>("BoostTooltipPlaceholder");
			_boostTooltipSwitchHolder = _leftElementsPositionStates.FindById<ControlNode>("BoostTooltipSwitchHolder");
			_statusBoostTooltip = _leftElementsPositionStates.FindById<ControlNode>("StatusBoostTooltip");
			_vault2Image = _leftElementsPositionStates.FindById<ControlNode>("Vault2Image");
			// Vault indicator button, exposed publicly as Vault2IndicatorButton.
			_vault2IndicatorBtn = _leftElementsPositionStates.FindById<ButtonNode>("Vault2IndicatorBtn");
			_vault2IndicatorTooltip = _leftElementsPositionStates.FindById<ControlNode>("Vault2IndicatorTooltip");
			_timerVaultAppearance = _leftElementsPositionStates.FindById<ControlNode>("timerVaultAppearance");
			_vault2Tooltips = _leftElementsPositionStates.FindById<ControlNode>("Vault2Tooltips");
			_vault2LockedTooltipPlaceholder = _leftElementsPositionStates.FindById<ControlNode>("Vault2LockedTooltipPlaceholder");
			_telraniaRewardsBtn = _leftElementsPositionStates.FindById<ButtonNode>("TelraniaRewardsBtn");
			_leftBtn = _leftElementsPositionStates.FindById<ButtonNode>("LeftBtn");
			_coinsAnimationHolder = _leftElementsPositionStates.FindById<ControlNode>("coinsAnimationHolder");
			_gemsBalance = _leftElementsPositionStates.FindById<BitmapTextNode>("GemsBalance");
			_leftBtnSmall = _leftElementsPositionStates.FindById<ButtonNode>("LeftBtnSmall");
			// The tournaments placeholder exposed publicly is this inner node, not
			// tournamentsIconPlaceholder itself.
			_iconShowPlaceholder = _tournamentsIconPlaceholder.FindById<ContainerNode>("iconShowPlaceholder");
			_storeSpecialOffer = _storeSpecialOfferPosition.FindById<ControlNode>("storeSpecialOffer");
			_quicklyBalanceRefillBtn = _quicklyBalanceRefillBtnStates.FindById<ButtonNode>("quicklyBalanceRefillBtn");
			// Third-level lookups rely on second-level parents: NumberGifts is found under the
			// panel's Gifts here and under the menu's Gifts just below.
			_numberGifts = _gifts.FindById<BitmapTextNode>("NumberGifts");
			_menuTipGiftsGifts = _menuTipGifts.FindById<ContainerNode>("Gifts");
			// Text that receives the capped VIP message count.
			_mailAmount = _num.FindById<BitmapTextNode>("mailAmount");
			_soundCoinsBalance = _animationCollect.FindById<ControlNode>("soundCoinsBalance");
			// Coin balance text written by UpdateCoins.
			_coins = _coinsTxtStates.FindById<BitmapTextNode>("Coins");
			_statusBoostStates = _statusBoostTooltip.FindById<ControlNode>("statusBoostStates");
			// Children of the vault image: the lock sprite, the improved-label switch and the
			// vault button.
			_main_lock = _vault2Image.FindById<SpriteNode>("main_lock");
			_improvedLabelVault2 = _vault2Image.FindById<ControlNode>("ImprovedLabelVault2");
			_vault2Btn = _vault2Image.FindById<ButtonNode>("Vault2Btn");
			_vault2ButtonStates = _vault2IndicatorBtn.FindById<ControlNode>("Vault2ButtonStates");
			_vaultIndicatorTooltipStates = _vault2IndicatorTooltip.FindById<ControlNode>("VaultIndicatorTooltipStates");
			_timerVault = _timerVaultAppearance.FindById<ControlNode>("timerVault");
			_coinsAmountTxt = _vault2Tooltips.FindById<BitmapTextNode>("CoinsAmountTxt");
			_coin = _vault2Tooltips.FindById<ContainerNode>("Coin");
			_statesTooltip = _vault2Tooltips.FindById<ControlNode>("statesTooltip");
			// The TRS badge and the status-boost button are both found inside the rewards button.
			_prMod = _telraniaRewardsBtn.FindById<ControlNode>("PrMod");
			_statusBoostPromotionsBtn = _telraniaRewardsBtn.FindById<ButtonNode>("StatusBoostPromotionsBtn");
			// Second NumberGifts node, under the menu's Gifts container, used for the menu gift
			// tip count.
			_giftsNumberGifts = _menuTipGiftsGifts.FindById<BitmapTextNode>("NumberGifts");
			_status_points_txt = _statusBoostStates.FindById<BitmapTextNode>("status_points_txt");
			_bottomText = _vaultIndicatorTooltipStates.FindById<BitmapTextNode>("bottomText");
			_moreCoinsTxt = _vaultIndicatorTooltipStates.FindById<BitmapTextNode>("moreCoinsTxt");
			_topText = _vaultIndicatorTooltipStates.FindById<BitmapTextNode>("topText");
			_doubleSeedTxt = _vaultIndicatorTooltipStates.FindById<BitmapTextNode>("doubleSeedTxt");
			// Timer digits under timerVault. The same ids under statesTimer further down are
			// different nodes.
			_minutes = _timerVault.FindById<BitmapTextNode>("minutes");
			_hours = _timerVault.FindById<BitmapTextNode>("hours");
			_days = _timerVault.FindById<BitmapTextNode>("days");
			_unlockBtn = _statesTooltip.FindById<ButtonNode>("UnlockBtn");
			_statesTimer = _statesTooltip.FindById<ControlNode>("statesTimer");
			_statusBoostPromoButtonStates = _statusBoostPromotionsBtn.FindById<ControlNode>("statusBoostPromoButtonStates");
			// FindAllById collects every node with the id "symbol" into a read-only collection
			// instead of returning one node.
			_vaultIndicatorTooltipStatessymbol = _vaultIndicatorTooltipStates.FindAllById<BitmapTextNode>("symbol");
			_unlockTxt = _unlockBtn.FindById<BitmapTextNode>("UnlockTxt");
			// Second set of day, hour and minute texts, inside the vault tooltip's timer.
			_statesTimerminutes = _statesTimer.FindById<BitmapTextNode>("minutes");
			_statesTimerhours = _statesTimer.FindById<BitmapTextNode>("hours");
			_statesTimerdays = _statesTimer.FindById<BitmapTextNode>("days");
			_statusBoostPromoButtonStatesstatus_points_txt = _statusBoostPromoButtonStates.FindById<BitmapTextNode>("status_points_txt");
			
			// Base initialization runs after all fields are assigned.
			base.InitializeComponents();
		}

		/// <summary>
		/// Event strings sent to the node state machines. The other half compares Static with an
		/// active state id and Show with the stored timer appearance, so changing those values
		/// changes both the events sent and those checks.
		/// </summary>
		public static class States
		{
			/// <summary>
			/// Jackpot holder events, sent by the JackpotHolder methods below.
			/// </summary>
			public const String Init = "init";
			public const String ShowOnlyPanel = "show_only_panel";
			public const String HideWithButton = "hide_with_button";
			public const String ShowWithButton = "show_with_button";
			public const String HideOnlyPanel = "hide_only_panel";
			/// <summary>
			/// Hover sound variants and up/hide pairs shared by several buttons.
			/// </summary>
			public const String NoSoundHover = "noSoundHover";
			public const String YesSoundHover = "yesSoundHover";
			public const String Up = "up";
			public const String Hide = "hide";
			public const String Up2 = "up2";
			public const String Hide2 = "hide2";
			/// <summary>
			/// Default is shared by the menu animation, VIP notification, left elements,
			/// tournaments placeholder and transition animation.
			/// </summary>
			public const String Default = "default";
			public const String AnimationOn = "animationOn";
			public const String AnimationOff = "animationOff";
			public const String Little = "little";
			public const String Medium = "medium";
			public const String Long = "long";
			public const String Show = "show";
			public const String AddMessage = "addMessage";
			/// <summary>
			/// Static serves both as an event and as the state id SetVipChatMessagesCount tests to
			/// decide between addMessage and show.
			/// </summary>
			public const String Static = "static";
			public const String Dis = "dis";
			public const String WithGemsBalance = "withGemsBalance";
			public const String VisibleTrue = "visibleTrue";
			public const String VisibleTrueSmall = "visibleTrueSmall";
			public const String NoSound = "noSound";
			public const String PlaySound = "playSound";
			public const String DefaultCoins = "defaultCoins";
			/// <summary>
			/// The coins text has normal and small variants; ShineCoinsAsync picks ShineCoins or
			/// ShineCoinsSmall by feature flag.
			/// </summary>
			public const String ShineCoins = "shineCoins";
			public const String CoinsSmall = "coinsSmall";
			public const String ShineCoinsSmall = "shineCoinsSmall";
			public const String Empty = "empty";
			/// <summary>
			/// Status points and status boost states, used by both the boost tooltip and the promo
			/// button.
			/// </summary>
			public const String StatusPoints = "status_points";
			public const String StatusBoost = "status_boost";
			/// <summary>
			/// Vault image states that SetVault2WidgetState chooses between.
			/// </summary>
			public const String ShowStatic = "show_static";
			public const String ShowCycle = "show_cycle";
			public const String ShowMaxedOut = "show_maxed_out";
			public const String ShowFly = "show_fly";
			public const String ShowLocked = "show_locked";
			public const String ShowMaintenance = "show_maintenance";
			public const String Off = "off";
			public const String On = "on";
			/// <summary>
			/// States of the vault indicator button and of its tooltip content.
			/// </summary>
			public const String MoreCoinsStatic = "moreCoins_static";
			public const String MoreCoinsAnim = "moreCoins_anim";
			public const String DoubleSeedStatic = "doubleSeed_static";
			public const String DoubleSeedAnim = "doubleSeed_anim";
			public const String VaultSaleStatic = "vaultSale_static";
			public const String MoreCoins = "moreCoins";
			public const String DoubleSeed = "doubleSeed";
			public const String MoreCoinsDoubleSeed = "moreCoins_doubleSeed";
			public const String VaultSale = "vaultSale";
			/// <summary>
			/// Small timer forms, used when VaultTimerShouldBeShownAsSmall is set.
			/// </summary>
			public const String ShowSmall = "showSmall";
			public const String StaticSmall = "staticSmall";
			public const String HideSmall = "hideSmall";
			/// <summary>
			/// Timer layouts; the timer shows either hours and minutes or days.
			/// </summary>
			public const String Hours = "hours";
			public const String Day = "day";
			/// <summary>
			/// Vault tooltip states for unlock and maxed out.
			/// </summary>
			public const String HideTooltipUnlock = "hide_tooltip_unlock";
			public const String ShowTooltipUnlock = "show_tooltip_unlock";
			public const String ShowTooltipMaxedOut = "show_tooltip_maxed_out";
			public const String TooltopNoTimer = "tooltopNoTimer";
			public const String TooltopTimer = "tooltopTimer";
			/// <summary>
			/// Badge tiers for PrMod. SwitchToTrsState posts whatever string its converter returns
			/// rather than calling these methods.
			/// </summary>
			public const String Bronze = "bronze";
			public const String Silver = "silver";
			public const String Gold = "gold";
			public const String Platinum = "platinum";
			public const String Diamond = "diamond";
			public const String RoyalDiamond = "royal_diamond";
			public const String BlackDiamond = "black_diamond";
			/// <summary>
			/// Appending "_small" to "up2" and "up3" gives the small strings below, which is how
			/// SwitchToState reaches them.
			/// </summary>
			public const String Up3 = "up3";
			public const String Up2Small = "up2_small";
			public const String Up3Small = "up3_small";
			/// <summary>
			/// Disabled variants of the back buttons, normal and small.
			/// </summary>
			public const String Dis2 = "dis2";
			public const String Dis3 = "dis3";
			public const String Dis2Small = "dis2_small";
			public const String Dis3Small = "dis3_small";
			/// <summary>
			/// Transition animation, ribbon position and ribbon idle events, plus the refill
			/// button's disable.
			/// </summary>
			public const String Play = "play";
			public const String Left = "left";
			public const String Right = "right";
			public const String Idle = "idle";
			public const String Disable = "disable";
		}

		/// <summary>
		/// Explicit interface member that forwards the base disposed flag.
		/// </summary>
		bool ITopPanel.IsDisposed => base.IsDisposed;

		/// <summary>
		/// Each method below sends one fixed event to one node's state machine and does nothing
		/// else; its name joins the node and the event.
		/// </summary>
		public void JackpotHolder_Init()
		{
			_jackpotHolder.StateMachine.SendEvent(States.Init);
		}

		/// <summary>
		/// TopPanel's JackpotTopPanelAnimation methods forward to these show and hide variants.
		/// </summary>
		public void JackpotHolder_ShowOnlyPanel()
		{
			_jackpotHolder.StateMachine.SendEvent(States.ShowOnlyPanel);
		}

		public void JackpotHolder_HideWithButton()
		{
			_jackpotHolder.StateMachine.SendEvent(States.HideWithButton);
		}

		public void JackpotHolder_ShowWithButton()
		{
			_jackpotHolder.StateMachine.SendEvent(States.ShowWithButton);
		}

		public void JackpotHolder_HideOnlyPanel()
		{
			_jackpotHolder.StateMachine.SendEvent(States.HideOnlyPanel);
		}

		/// <summary>
		/// Menu button states; clicks on the button are handled separately by OnMenuButtonClicked.
		/// </summary>
		public void MenuButton_NoSoundHover()
		{
			_menuButton.StateMachine.SendEvent(States.NoSoundHover);
		}

		public void MenuButton_YesSoundHover()
		{
			_menuButton.StateMachine.SendEvent(States.YesSoundHover);
		}

		public void MenuButton_Up()
		{
			_menuButton.StateMachine.SendEvent(States.Up);
		}

		public void MenuButton_Hide()
		{
			_menuButton.StateMachine.SendEvent(States.Hide);
		}

		public void MenuButton_Up2()
		{
			_menuButton.StateMachine.SendEvent(States.Up2);
		}

		public void MenuButton_Hide2()
		{
			_menuButton.StateMachine.SendEvent(States.Hide2);
		}

		/// <summary>
		/// SwitchMenuButtonState, LobbySidePanelClosed and SwitchMenuBtnToDefaultState send On and
		/// Off here, keeping _isShowed in step.
		/// </summary>
		public void MenuAnimationButton_Default()
		{
			_menuAnimationButton.StateMachine.SendEvent(States.Default);
		}

		public void MenuAnimationButton_AnimationOn()
		{
			_menuAnimationButton.StateMachine.SendEvent(States.AnimationOn);
		}

		public void MenuAnimationButton_AnimationOff()
		{
			_menuAnimationButton.StateMachine.SendEvent(States.AnimationOff);
		}

		/// <summary>
		/// Gift tip sizes Little, Medium and Long, plus hide.
		/// </summary>
		public void TipGifts_Hide()
		{
			_tipGifts.StateMachine.SendEvent(States.Hide);
		}

		public void TipGifts_Little()
		{
			_tipGifts.StateMachine.SendEvent(States.Little);
		}

		public void TipGifts_Medium()
		{
			_tipGifts.StateMachine.SendEvent(States.Medium);
		}

		public void TipGifts_Long()
		{
			_tipGifts.StateMachine.SendEvent(States.Long);
		}

		/// <summary>
		/// Shows or hides the menu panel that holds the menu layout.
		/// </summary>
		public void Menu_Hide()
		{
			_menu.StateMachine.SendEvent(States.Hide);
		}

		public void Menu_Show()
		{
			_menu.StateMachine.SendEvent(States.Show);
		}

		/// <summary>
		/// The placeholder button in the menu has only an up state.
		/// </summary>
		public void BtnFake_Up()
		{
			_btnFake.StateMachine.SendEvent(States.Up);
		}

		/// <summary>
		/// The menu's gift tip has the same size states as TipGifts.
		/// </summary>
		public void MenuTipGifts_Hide()
		{
			_menuTipGifts.StateMachine.SendEvent(States.Hide);
		}

		public void MenuTipGifts_Little()
		{
			_menuTipGifts.StateMachine.SendEvent(States.Little);
		}

		public void MenuTipGifts_Medium()
		{
			_menuTipGifts.StateMachine.SendEvent(States.Medium);
		}

		public void MenuTipGifts_Long()
		{
			_menuTipGifts.StateMachine.SendEvent(States.Long);
		}

		/// <summary>
		/// Size states of the VIP messages bubble.
		/// </summary>
		public void VipBoxIndexMessagesBurger_Hide()
		{
			_vipBoxIndexMessagesBurger.StateMachine.SendEvent(States.Hide);
		}

		public void VipBoxIndexMessagesBurger_Little()
		{
			_vipBoxIndexMessagesBurger.StateMachine.SendEvent(States.Little);
		}

		public void VipBoxIndexMessagesBurger_Medium()
		{
			_vipBoxIndexMessagesBurger.StateMachine.SendEvent(States.Medium);
		}

		public void VipBoxIndexMessagesBurger_Long()
		{
			_vipBoxIndexMessagesBurger.StateMachine.SendEvent(States.Long);
		}

		/// <summary>
		/// VIP notification states; SetVipChatMessagesCount posts default, show and addMessage to
		/// this node.
		/// </summary>
		public void NotificationVipBox_Default()
		{
			_notificationVipBox.StateMachine.SendEvent(States.Default);
		}

		public void NotificationVipBox_Show()
		{
			_notificationVipBox.StateMachine.SendEvent(States.Show);
		}

		public void NotificationVipBox_AddMessage()
		{
			_notificationVipBox.StateMachine.SendEvent(States.AddMessage);
		}

		public void NotificationVipBox_Static()
		{
			_notificationVipBox.StateMachine.SendEvent(States.Static);
		}

		public void NotificationVipBox_Hide()
		{
			_notificationVipBox.StateMachine.SendEvent(States.Hide);
		}

		/// <summary>
		/// VIP notification button: normal or disabled.
		/// </summary>
		public void NotificationVipBoxBtn_Up()
		{
			_notificationVipBoxBtn.StateMachine.SendEvent(States.Up);
		}

		public void NotificationVipBoxBtn_Dis()
		{
			_notificationVipBoxBtn.StateMachine.SendEvent(States.Dis);
		}

		/// <summary>
		/// ShowGemsBalanceArea and HideGemsBalanceArea use these two layouts.
		/// </summary>
		public void LeftElementsPositionStates_Default()
		{
			_leftElementsPositionStates.StateMachine.SendEvent(States.Default);
		}

		public void LeftElementsPositionStates_WithGemsBalance()
		{
			_leftElementsPositionStates.StateMachine.SendEvent(States.WithGemsBalance);
		}

		/// <summary>
		/// StartBlink and StopBlink post VisibleTrue and Hide to this node directly rather than
		/// through these methods.
		/// </summary>
		public void AnimationCollect_Hide()
		{
			_animationCollect.StateMachine.SendEvent(States.Hide);
		}

		public void AnimationCollect_Show()
		{
			_animationCollect.StateMachine.SendEvent(States.Show);
		}

		public void AnimationCollect_VisibleTrue()
		{
			_animationCollect.StateMachine.SendEvent(States.VisibleTrue);
		}

		public void AnimationCollect_VisibleTrueSmall()
		{
			_animationCollect.StateMachine.SendEvent(States.VisibleTrueSmall);
		}

		/// <summary>
		/// PlaySound calls the play-sound method here.
		/// </summary>
		public void SoundCoinsBalance_NoSound()
		{
			_soundCoinsBalance.StateMachine.SendEvent(States.NoSound);
		}

		public void SoundCoinsBalance_PlaySound()
		{
			_soundCoinsBalance.StateMachine.SendEvent(States.PlaySound);
		}

		/// <summary>
		/// Normal and small coin text states, each with a shine variant.
		/// </summary>
		public void CoinsTxtStates_DefaultCoins()
		{
			_coinsTxtStates.StateMachine.SendEvent(States.DefaultCoins);
		}

		public void CoinsTxtStates_ShineCoins()
		{
			_coinsTxtStates.StateMachine.SendEvent(States.ShineCoins);
		}

		public void CoinsTxtStates_CoinsSmall()
		{
			_coinsTxtStates.StateMachine.SendEvent(States.CoinsSmall);
		}

		public void CoinsTxtStates_ShineCoinsSmall()
		{
			_coinsTxtStates.StateMachine.SendEvent(States.ShineCoinsSmall);
		}

		/// <summary>
		/// Visibility of the status boost tooltip.
		/// </summary>
		public void StatusBoostTooltip_Empty()
		{
			_statusBoostTooltip.StateMachine.SendEvent(States.Empty);
		}

		public void StatusBoostTooltip_Show()
		{
			_statusBoostTooltip.StateMachine.SendEvent(States.Show);
		}

		public void StatusBoostTooltip_Hide()
		{
			_statusBoostTooltip.StateMachine.SendEvent(States.Hide);
		}

		/// <summary>
		/// Content of the status boost tooltip.
		/// </summary>
		public void StatusBoostStates_StatusPoints()
		{
			_statusBoostStates.StateMachine.SendEvent(States.StatusPoints);
		}

		public void StatusBoostStates_StatusBoost()
		{
			_statusBoostStates.StateMachine.SendEvent(States.StatusBoost);
		}

		/// <summary>
		/// SetVault2WidgetState uses every vault image state here except Hide.
		/// </summary>
		public void Vault2Image_Hide()
		{
			_vault2Image.StateMachine.SendEvent(States.Hide);
		}

		public void Vault2Image_ShowStatic()
		{
			_vault2Image.StateMachine.SendEvent(States.ShowStatic);
		}

		public void Vault2Image_ShowCycle()
		{
			_vault2Image.StateMachine.SendEvent(States.ShowCycle);
		}

		public void Vault2Image_ShowMaxedOut()
		{
			_vault2Image.StateMachine.SendEvent(States.ShowMaxedOut);
		}

		public void Vault2Image_ShowFly()
		{
			_vault2Image.StateMachine.SendEvent(States.ShowFly);
		}

		public void Vault2Image_ShowLocked()
		{
			_vault2Image.StateMachine.SendEvent(States.ShowLocked);
		}

		public void Vault2Image_ShowMaintenance()
		{
			_vault2Image.StateMachine.SendEvent(States.ShowMaintenance);
		}

		/// <summary>
		/// SetVault2WidgetState sets this label from the ImprovedLabelVaultTopPanel flag, only when
		/// the vault is opened.
		/// </summary>
		public void ImprovedLabelVault2_Off()
		{
			_improvedLabelVault2.StateMachine.SendEvent(States.Off);
		}

		public void ImprovedLabelVault2_On()
		{
			_improvedLabelVault2.StateMachine.SendEvent(States.On);
		}

		/// <summary>
		/// The vault button has only an up state.
		/// </summary>
		public void Vault2Btn_Up()
		{
			_vault2Btn.StateMachine.SendEvent(States.Up);
		}

		/// <summary>
		/// Vault indicator button hover and up states.
		/// </summary>
		public void Vault2IndicatorBtn_NoSoundHover()
		{
			_vault2IndicatorBtn.StateMachine.SendEvent(States.NoSoundHover);
		}

		public void Vault2IndicatorBtn_YesSoundHover()
		{
			_vault2IndicatorBtn.StateMachine.SendEvent(States.YesSoundHover);
		}

		public void Vault2IndicatorBtn_Up()
		{
			_vault2IndicatorBtn.StateMachine.SendEvent(States.Up);
		}

		/// <summary>
		/// Vault indicator button content states.
		/// </summary>
		public void Vault2ButtonStates_Empty()
		{
			_vault2ButtonStates.StateMachine.SendEvent(States.Empty);
		}

		public void Vault2ButtonStates_MoreCoinsStatic()
		{
			_vault2ButtonStates.StateMachine.SendEvent(States.MoreCoinsStatic);
		}

		public void Vault2ButtonStates_MoreCoinsAnim()
		{
			_vault2ButtonStates.StateMachine.SendEvent(States.MoreCoinsAnim);
		}

		public void Vault2ButtonStates_DoubleSeedStatic()
		{
			_vault2ButtonStates.StateMachine.SendEvent(States.DoubleSeedStatic);
		}

		public void Vault2ButtonStates_DoubleSeedAnim()
		{
			_vault2ButtonStates.StateMachine.SendEvent(States.DoubleSeedAnim);
		}

		public void Vault2ButtonStates_VaultSaleStatic()
		{
			_vault2ButtonStates.StateMachine.SendEvent(States.VaultSaleStatic);
		}

		/// <summary>
		/// Visibility of the vault indicator tooltip.
		/// </summary>
		public void Vault2IndicatorTooltip_Empty()
		{
			_vault2IndicatorTooltip.StateMachine.SendEvent(States.Empty);
		}

		public void Vault2IndicatorTooltip_Show()
		{
			_vault2IndicatorTooltip.StateMachine.SendEvent(States.Show);
		}

		public void Vault2IndicatorTooltip_Hide()
		{
			_vault2IndicatorTooltip.StateMachine.SendEvent(States.Hide);
		}

		/// <summary>
		/// Vault indicator tooltip content states.
		/// </summary>
		public void VaultIndicatorTooltipStates_MoreCoins()
		{
			_vaultIndicatorTooltipStates.StateMachine.SendEvent(States.MoreCoins);
		}

		public void VaultIndicatorTooltipStates_DoubleSeed()
		{
			_vaultIndicatorTooltipStates.StateMachine.SendEvent(States.DoubleSeed);
		}

		public void VaultIndicatorTooltipStates_MoreCoinsDoubleSeed()
		{
			_vaultIndicatorTooltipStates.StateMachine.SendEvent(States.MoreCoinsDoubleSeed);
		}

		public void VaultIndicatorTooltipStates_VaultSale()
		{
			_vaultIndicatorTooltipStates.StateMachine.SendEvent(States.VaultSale);
		}

		/// <summary>
		/// ShowVaultTimer, HideVaultTimer and ShowVaultTimerAnimation choose between these
		/// appearance states.
		/// </summary>
		public void TimerVaultAppearance_Hide()
		{
			_timerVaultAppearance.StateMachine.SendEvent(States.Hide);
		}

		public void TimerVaultAppearance_Show()
		{
			_timerVaultAppearance.StateMachine.SendEvent(States.Show);
		}

		public void TimerVaultAppearance_Static()
		{
			_timerVaultAppearance.StateMachine.SendEvent(States.Static);
		}

		public void TimerVaultAppearance_ShowSmall()
		{
			_timerVaultAppearance.StateMachine.SendEvent(States.ShowSmall);
		}

		public void TimerVaultAppearance_StaticSmall()
		{
			_timerVaultAppearance.StateMachine.SendEvent(States.StaticSmall);
		}

		public void TimerVaultAppearance_HideSmall()
		{
			_timerVaultAppearance.StateMachine.SendEvent(States.HideSmall);
		}

		/// <summary>
		/// SetVaultTimerTime sends Hours and SetVaultTimerDays sends Day after writing their
		/// digits.
		/// </summary>
		public void TimerVault_Hours()
		{
			_timerVault.StateMachine.SendEvent(States.Hours);
		}

		public void TimerVault_Day()
		{
			_timerVault.StateMachine.SendEvent(States.Day);
		}

		/// <summary>
		/// States of the vault unlock and maxed-out tooltips.
		/// </summary>
		public void Vault2Tooltips_HideTooltipUnlock()
		{
			_vault2Tooltips.StateMachine.SendEvent(States.HideTooltipUnlock);
		}

		public void Vault2Tooltips_ShowTooltipUnlock()
		{
			_vault2Tooltips.StateMachine.SendEvent(States.ShowTooltipUnlock);
		}

		public void Vault2Tooltips_ShowTooltipMaxedOut()
		{
			_vault2Tooltips.StateMachine.SendEvent(States.ShowTooltipMaxedOut);
		}

		/// <summary>
		/// Tooltip with or without its timer.
		/// </summary>
		public void StatesTooltip_TooltopNoTimer()
		{
			_statesTooltip.StateMachine.SendEvent(States.TooltopNoTimer);
		}

		public void StatesTooltip_TooltopTimer()
		{
			_statesTooltip.StateMachine.SendEvent(States.TooltopTimer);
		}

		/// <summary>
		/// Unlock button hover and up states.
		/// </summary>
		public void UnlockBtn_NoSoundHover()
		{
			_unlockBtn.StateMachine.SendEvent(States.NoSoundHover);
		}

		public void UnlockBtn_YesSoundHover()
		{
			_unlockBtn.StateMachine.SendEvent(States.YesSoundHover);
		}

		public void UnlockBtn_Up()
		{
			_unlockBtn.StateMachine.SendEvent(States.Up);
		}

		/// <summary>
		/// Layout of the tooltip's own timer, separate from TimerVault.
		/// </summary>
		public void StatesTimer_Hours()
		{
			_statesTimer.StateMachine.SendEvent(States.Hours);
		}

		public void StatesTimer_Day()
		{
			_statesTimer.StateMachine.SendEvent(States.Day);
		}

		/// <summary>
		/// Rewards button states; TelraniaRewardsButtonHidden and SwitchToState use Up and Hide.
		/// </summary>
		public void TelraniaRewardsBtn_NoSoundHover()
		{
			_telraniaRewardsBtn.StateMachine.SendEvent(States.NoSoundHover);
		}

		public void TelraniaRewardsBtn_YesSoundHover()
		{
			_telraniaRewardsBtn.StateMachine.SendEvent(States.YesSoundHover);
		}

		public void TelraniaRewardsBtn_Up()
		{
			_telraniaRewardsBtn.StateMachine.SendEvent(States.Up);
		}

		public void TelraniaRewardsBtn_Hide()
		{
			_telraniaRewardsBtn.StateMachine.SendEvent(States.Hide);
		}

		public void TelraniaRewardsBtn_Dis()
		{
			_telraniaRewardsBtn.StateMachine.SendEvent(States.Dis);
		}

		public void TelraniaRewardsBtn_Show()
		{
			_telraniaRewardsBtn.StateMachine.SendEvent(States.Show);
		}

		/// <summary>
		/// One method per badge tier, each sending its tier name.
		/// </summary>
		public void PrMod_Bronze()
		{
			_prMod.StateMachine.SendEvent(States.Bronze);
		}

		public void PrMod_Silver()
		{
			_prMod.StateMachine.SendEvent(States.Silver);
		}

		public void PrMod_Gold()
		{
			_prMod.StateMachine.SendEvent(States.Gold);
		}

		public void PrMod_Platinum()
		{
			_prMod.StateMachine.SendEvent(States.Platinum);
		}

		public void PrMod_Diamond()
		{
			_prMod.StateMachine.SendEvent(States.Diamond);
		}

		public void PrMod_RoyalDiamond()
		{
			_prMod.StateMachine.SendEvent(States.RoyalDiamond);
		}

		public void PrMod_BlackDiamond()
		{
			_prMod.StateMachine.SendEvent(States.BlackDiamond);
		}

		/// <summary>
		/// The status boost promotions button has only an up state.
		/// </summary>
		public void StatusBoostPromotionsBtn_Up()
		{
			_statusBoostPromotionsBtn.StateMachine.SendEvent(States.Up);
		}

		/// <summary>
		/// Status boost promo button content states.
		/// </summary>
		public void StatusBoostPromoButtonStates_Empty()
		{
			_statusBoostPromoButtonStates.StateMachine.SendEvent(States.Empty);
		}

		public void StatusBoostPromoButtonStates_StatusPoints()
		{
			_statusBoostPromoButtonStates.StateMachine.SendEvent(States.StatusPoints);
		}

		public void StatusBoostPromoButtonStates_StatusBoost()
		{
			_statusBoostPromoButtonStates.StateMachine.SendEvent(States.StatusBoost);
		}

		/// <summary>
		/// Variants of the normal back button. When OutbackAdventure is off, _backBtn is this node
		/// and SwitchToState posts the same strings to it directly.
		/// </summary>
		public void LeftBtn_NoSoundHover()
		{
			_leftBtn.StateMachine.SendEvent(States.NoSoundHover);
		}

		public void LeftBtn_YesSoundHover()
		{
			_leftBtn.StateMachine.SendEvent(States.YesSoundHover);
		}

		public void LeftBtn_Hide()
		{
			_leftBtn.StateMachine.SendEvent(States.Hide);
		}

		public void LeftBtn_Up2()
		{
			_leftBtn.StateMachine.SendEvent(States.Up2);
		}

		public void LeftBtn_Up3()
		{
			_leftBtn.StateMachine.SendEvent(States.Up3);
		}

		public void LeftBtn_Up2Small()
		{
			_leftBtn.StateMachine.SendEvent(States.Up2Small);
		}

		public void LeftBtn_Up3Small()
		{
			_leftBtn.StateMachine.SendEvent(States.Up3Small);
		}

		public void LeftBtn_Dis2()
		{
			_leftBtn.StateMachine.SendEvent(States.Dis2);
		}

		public void LeftBtn_Dis3()
		{
			_leftBtn.StateMachine.SendEvent(States.Dis3);
		}

		public void LeftBtn_Dis2Small()
		{
			_leftBtn.StateMachine.SendEvent(States.Dis2Small);
		}

		public void LeftBtn_Dis3Small()
		{
			_leftBtn.StateMachine.SendEvent(States.Dis3Small);
		}

		/// <summary>
		/// Same set of states for the small back button, which OnInitialize chooses when
		/// OutbackAdventure is on.
		/// </summary>
		public void LeftBtnSmall_NoSoundHover()
		{
			_leftBtnSmall.StateMachine.SendEvent(States.NoSoundHover);
		}

		public void LeftBtnSmall_YesSoundHover()
		{
			_leftBtnSmall.StateMachine.SendEvent(States.YesSoundHover);
		}

		public void LeftBtnSmall_Hide()
		{
			_leftBtnSmall.StateMachine.SendEvent(States.Hide);
		}

		public void LeftBtnSmall_Up2()
		{
			_leftBtnSmall.StateMachine.SendEvent(States.Up2);
		}

		public void LeftBtnSmall_Up3()
		{
			_leftBtnSmall.StateMachine.SendEvent(States.Up3);
		}

		public void LeftBtnSmall_Up2Small()
		{
			_leftBtnSmall.StateMachine.SendEvent(States.Up2Small);
		}

		public void LeftBtnSmall_Up3Small()
		{
			_leftBtnSmall.StateMachine.SendEvent(States.Up3Small);
		}

		public void LeftBtnSmall_Dis2()
		{
			_leftBtnSmall.StateMachine.SendEvent(States.Dis2);
		}

		public void LeftBtnSmall_Dis3()
		{
			_leftBtnSmall.StateMachine.SendEvent(States.Dis3);
		}

		public void LeftBtnSmall_Dis2Small()
		{
			_leftBtnSmall.StateMachine.SendEvent(States.Dis2Small);
		}

		public void LeftBtnSmall_Dis3Small()
		{
			_leftBtnSmall.StateMachine.SendEvent(States.Dis3Small);
		}

		/// <summary>
		/// Tournaments placeholder default and show states.
		/// </summary>
		public void TournamentsIconPlaceholder_Default()
		{
			_tournamentsIconPlaceholder.StateMachine.SendEvent(States.Default);
		}

		public void TournamentsIconPlaceholder_Show()
		{
			_tournamentsIconPlaceholder.StateMachine.SendEvent(States.Show);
		}

		/// <summary>
		/// Transition animation reset or play.
		/// </summary>
		public void ButtonTransitionAnim_Default()
		{
			_buttonTransitionAnim.StateMachine.SendEvent(States.Default);
		}

		public void ButtonTransitionAnim_Play()
		{
			_buttonTransitionAnim.StateMachine.SendEvent(States.Play);
		}

		/// <summary>
		/// Ribbon position, set through SetNewStoreRibbonLeft and SetNewStoreRibbonRight.
		/// </summary>
		public void StoreSpecialOfferPosition_Left()
		{
			_storeSpecialOfferPosition.StateMachine.SendEvent(States.Left);
		}

		public void StoreSpecialOfferPosition_Right()
		{
			_storeSpecialOfferPosition.StateMachine.SendEvent(States.Right);
		}

		/// <summary>
		/// Special offer ribbon states; ShowNewStorePoRibbon and HideNewStorePoRibbon use Show and
		/// Hide.
		/// </summary>
		public void StoreSpecialOffer_Empty()
		{
			_storeSpecialOffer.StateMachine.SendEvent(States.Empty);
		}

		public void StoreSpecialOffer_Show()
		{
			_storeSpecialOffer.StateMachine.SendEvent(States.Show);
		}

		public void StoreSpecialOffer_Idle()
		{
			_storeSpecialOffer.StateMachine.SendEvent(States.Idle);
		}

		public void StoreSpecialOffer_Hide()
		{
			_storeSpecialOffer.StateMachine.SendEvent(States.Hide);
		}

		/// <summary>
		/// Refill button container visibility, used by ShowBalanceRefillBtn and
		/// HideBalanceRefillBtn.
		/// </summary>
		public void QuicklyBalanceRefillBtnStates_Hide()
		{
			_quicklyBalanceRefillBtnStates.StateMachine.SendEvent(States.Hide);
		}

		public void QuicklyBalanceRefillBtnStates_Show()
		{
			_quicklyBalanceRefillBtnStates.StateMachine.SendEvent(States.Show);
		}

		/// <summary>
		/// EnableBalanceRefillBtn and DisableBalanceRefillBtn switch the refill button between up
		/// and disable.
		/// </summary>
		public void QuicklyBalanceRefillBtn_Up()
		{
			_quicklyBalanceRefillBtn.StateMachine.SendEvent(States.Up);
		}

		public void QuicklyBalanceRefillBtn_Disable()
		{
			_quicklyBalanceRefillBtn.StateMachine.SendEvent(States.Disable);
		}
	}
}
