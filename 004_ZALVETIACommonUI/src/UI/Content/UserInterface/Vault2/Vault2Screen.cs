/*
 * Presents the vault information popup by binding its scene nodes, filling in balance, price,
 * promo and timer texts, and switching visual states. InitializeComponents resolves every node
 * from the scene root through nested parents. User input reaches callers only through the
 * ClosePressed and ConfirmPressed events, which are wired in OnInitialize and also raised by back
 * navigation. Each Node_State method sends one of the States event names to that node's state
 * machine, so callers choose which layout variant is visible. SetBalance writes the struck-through
 * old amount and calls AdjustLine, which sizes and rotates a cross line to span that text
 * diagonally.
 */
using System;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Vault2
{

	[SceneResource("Vault2/InformationScreen/scene.object")]
	public class Vault2Screen : PopupV3Layout<Unit>, IOddsHolderUiControl
	{
		/// <summary>
		/// Top-level node whose state machine selects among the popup variants listed in States,
		/// such as saved, maxed out, promo and sale.
		/// </summary>
		protected ControlNode _root;
		protected ControlNode _timerAppearance;
		protected ControlNode _improvedBanner;
		protected ControlNode _vaultPromocodeContainer;
		protected ContainerNode _coinsAmount;
		protected ControlNode _youHaveSavedSwitch;
		protected ControlNode _switch;
		protected ButtonNode _closeBtn;
		protected ButtonNode _unlockBtn;
		protected ContainerNode _statusPoints;
		protected LinearLayoutGroupNode _rewardIconHolder;
		protected ButtonNode _rewardTooltipBtn;
		protected ControlNode _statesPurchases;
		protected ContainerNode _rewardTooltipHolder;
		protected ContainerNode _oddsDisclosureHolder;
		protected ContainerNode _lable;
		protected ControlNode _unlockTextSwitch;
		protected ContainerNode _saleIndicator;
		protected ContainerNode _moreCoinsIndicator;
		protected ButtonNode _okBtn;
		protected ControlNode _timerVault;
		protected ControlNode _vaultValue;
		protected BitmapTextNode _coinsAmountTxt;
		protected BitmapTextNode _was_coins;
		protected NinePatchNode _cross_line;
		protected ContainerNode _benefitsHolder;
		protected RenderTargetNode _amountTxt;
		protected BitmapTextNode _multiplierText;
		protected BitmapTextNode _was_price;
		protected BitmapTextNode _percent_txt;
		protected ContainerNode _timer_popup;
		protected BitmapTextNode _unlockBtnUnlockTxt;
		protected BitmapTextNode _okBtnUnlockTxt;
		protected BitmapTextNode _vaultPromoPercent;
		protected BitmapTextNode _hh;
		protected BitmapTextNode _mm;
		protected BitmapTextNode _ss;
		protected BitmapTextNode _days;

		/// <summary>
		/// Raised by the close button and by back navigation.
		/// </summary>
		public event Action ClosePressed;
		/// <summary>
		/// Raised by either the unlock button or the ok button, so subscribers cannot tell which of
		/// the two was pressed.
		/// </summary>
		public event Action ConfirmPressed;

		public LinearLayoutGroupNode BenefitIconsHolder { get { return _rewardIconHolder; } }
		public ContainerNode BenefitTooltipHolder { get { return _rewardTooltipHolder; } }
		public ButtonNode BenefitTooltipButton { get { return _rewardTooltipBtn; } }
		public ContainerNode OddsDisclosureHolder { get { return _oddsDisclosureHolder; } }
		/// <summary>
		/// Write-only. Uses default double formatting after an "x" prefix, so 2 shows as "x2" and
		/// 1.5 as "x1.5".
		/// </summary>
		public double SeedMultiplier
		{
			set
			{
				_multiplierText.TextRenderer.Text = $"x{value}";
			}
		}
		/// <summary>
		/// Write-only. Prefixes the formatted value with "UNLOCK $" and writes it on the unlock
		/// button's text, not the ok button's.
		/// </summary>
		public double Cost
		{
			set
			{
				_unlockBtnUnlockTxt.TextRenderer.Text = $"UNLOCK ${value.ToCommaSeparatedStringWithFractional()}";
			}
		}
		public double OldCost
		{
			set
			{
				_was_price.TextRenderer.Text = $"{value.ToCommaSeparatedStringWithFractional()}";
			}
		}

		public Vault2Screen(ContainerNode root)
					: base(root)
		{
		}

		/// <summary>
		/// Returns true whether or not any handler is attached to ClosePressed.
		/// </summary>
		public override bool OnNavigateBack()
		{
			ClosePressed?.Invoke();
			return true;
		}

		/// <summary>
		/// Handlers use the null-conditional operator, so a click with no subscribers is ignored.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();

			_unlockBtn.Clicked += () => ConfirmPressed?.Invoke();
			_okBtn.Clicked += () => ConfirmPressed?.Invoke();
			_closeBtn.Clicked += () => ClosePressed?.Invoke();
		}

		/// <summary>
		/// Overridden with an empty body, so a parameterless Close() on this screen has no effect.
		/// ForceClose is the path that uses the Close overload taking a Unit result.
		/// </summary>
		public override void Close()
		{
		}

		public void ForceClose()
		{
			Close(Unit.Nothing);
		}

		/// <summary>
		/// The promoted amount is shown only when it is strictly greater than the base balance. For
		/// example, balance 1000 with balanceWithPromotion 1500 shows 1500 as the main amount and
		/// 1000 as the struck-through amount. If the two are equal, only the main amount is
		/// written, and the was_coins text keeps whatever it held before.
		/// </summary>
		public void SetBalance(long balance, long balanceWithPromotion, double promoMultiplier = 0)
		{
			bool isPromoBalance = (balanceWithPromotion - balance) > 0;
			long balanceToShow = isPromoBalance ? balanceWithPromotion : balance;
			if (isPromoBalance)
			{
				_was_coins.TextRenderer.Text = $" {balance.ToCommaSeparatedString()}";
				// Must follow the text assignment above, because AdjustLine measures the bounds of
				// was_coins.
				AdjustLine();
			}
			_coinsAmountTxt.TextRenderer.Text = $"@{balanceToShow.ToCommaSeparatedString()}";
			// Converts the multiplier to a whole percentage with Math.Round, which rounds halves
			// to even: 1.25 gives 25, and 1.125 gives 12.5, which rounds to 12.
			_percent_txt.TextRenderer.Text = $"{Math.Round((promoMultiplier - 1) * 100)}";
		}

		public void SetPromocode(double promocode)
		{
			_vaultPromoPercent.TextRenderer.Text = $"{promocode}";
		}

		/// <summary>
		/// Writes a numeric value rather than text and then switches the timer to its days layout.
		/// SetTime switches it back to hours.
		/// </summary>
		public void SetDays(int days)
		{
			_days.TextRenderer.Number = days;
			TimerVault_Days();
		}

		/// <summary>
		/// The "00" format pads to at least two digits, so 5 shows as "05". Values of 100 or more
		/// keep all their digits.
		/// </summary>
		public void SetTime(int hours, int minutes, int seconds)
		{
			_hh.TextRenderer.Text = $"{hours:00}";
			_mm.TextRenderer.Text = $"{minutes:00}";
			_ss.TextRenderer.Text = $"{seconds:00}";
			TimerVault_Hours();
		}
		/// <summary>
		/// Makes the cross line run corner to corner over a box 10% wider than the text, truncated
		/// to whole pixels. For example, text 91 wide and 20 high gives a 100 by 20 box. The line
		/// is then about 101.98 long, set to 101 as the sprite width, and rotated by about -11.31
		/// degrees.
		/// </summary>
		private void AdjustLine()
		{
			int textWidth = (int)(_was_coins.TextLineRenderer.TextBounds.Width * 1.1f);
			int textHeight = (int)_was_coins.TextLineRenderer.TextBounds.Height;
			float crossLineWidth = CalculateCrossLineWidth(textWidth, textHeight);
			float crossLineAngle = CalculateCrossLineAngle(textWidth, crossLineWidth);
			_cross_line.SpriteRenderer.Size = new Size((int)crossLineWidth, _cross_line.SpriteRenderer.Size.Height);
			// Places the pivot at the horizontal middle of the line, so the rotation turns it
			// around its centre rather than one end.
			_cross_line.TransformModel.Origin = new Vector2D(crossLineWidth / 2f, 0);
			_cross_line.TransformModel.Angle = crossLineAngle;
		}

		/// <summary>
		/// Hypotenuse of the width-by-height box, which is the length of its diagonal.
		/// </summary>
		private float CalculateCrossLineWidth(int textWidth, int textHeight)
		{
			return (float)Math.Sqrt(textWidth * textWidth + textHeight * textHeight);
		}

		/// <summary>
		/// Finds the diagonal's angle from the horizontal by taking acos of the width over the
		/// diagonal length. The result is negated and converted from radians to degrees before
		/// being applied as the line's angle.
		/// </summary>
		private float CalculateCrossLineAngle(int textWidth, float crossLineWidth)
		{
			return MathHelper.ToDegrees((float)-Math.Acos(textWidth / crossLineWidth));
		}

		/// <summary>
		/// Event names sent to the node state machines. Each string must match an event defined in
		/// the scene resource, and several (Hide, Show, Default, Up and others) are shared across
		/// different nodes.
		/// </summary>
		public static class States
		{
			public const string SavedPopup = "saved_popup";
			public const string MaxedOutPopup = "maxed_out_popup";
			public const string IntroductionPopup = "introduction_popup";
			public const string SavedPopupPromo = "saved_popupPromo";
			public const string MaxedOutPopupPromo = "maxed_out_popupPromo";
			public const string MaxedOutDoubleSeedPromoPopupPromo = "maxed_out_double_seed_promo_popupPromo";
			public const string DoubleSeedPromoPopupPromo = "double_seed_promo_popupPromo";
			public const string SavedPopupDoubleSeedPromo = "saved_popup_double_seed_promo";
			public const string MaxedOutPopupDoubleSeedPromo = "maxed_out_popup_double_seed_promo";
			public const string SavedPopupSale = "saved_popup_sale";
			public const string MaxedOutPopupSale = "maxed_out_popup_sale";
			public const string Hide = "hide";
			public const string Show = "show";
			public const string One = "one";
			public const string Two = "two";
			public const string Three = "three";
			public const string Default = "default";
			public const string Above = "above";
			public const string NoSoundHover = "noSoundHover";
			public const string YesSoundHover = "yesSoundHover";
			public const string Up = "up";
			public const string Hours = "hours";
			public const string Days = "days";
		}

		/// <summary>
		/// Each Root_ method switches the whole popup to one variant. Only the event most recently
		/// sent decides which variant is shown.
		/// </summary>
		public void Root_SavedPopup()
		{
			_root.StateMachine.SendEvent(States.SavedPopup);
		}

		public void Root_MaxedOutPopup()
		{
			_root.StateMachine.SendEvent(States.MaxedOutPopup);
		}

		public void Root_IntroductionPopup()
		{
			_root.StateMachine.SendEvent(States.IntroductionPopup);
		}

		public void Root_SavedPopupPromo()
		{
			_root.StateMachine.SendEvent(States.SavedPopupPromo);
		}

		public void Root_MaxedOutPopupPromo()
		{
			_root.StateMachine.SendEvent(States.MaxedOutPopupPromo);
		}

		public void Root_MaxedOutDoubleSeedPromoPopupPromo()
		{
			_root.StateMachine.SendEvent(States.MaxedOutDoubleSeedPromoPopupPromo);
		}

		public void Root_DoubleSeedPromoPopupPromo()
		{
			_root.StateMachine.SendEvent(States.DoubleSeedPromoPopupPromo);
		}

		public void Root_SavedPopupDoubleSeedPromo()
		{
			_root.StateMachine.SendEvent(States.SavedPopupDoubleSeedPromo);
		}

		public void Root_MaxedOutPopupDoubleSeedPromo()
		{
			_root.StateMachine.SendEvent(States.MaxedOutPopupDoubleSeedPromo);
		}

		public void Root_SavedPopupSale()
		{
			_root.StateMachine.SendEvent(States.SavedPopupSale);
		}

		public void Root_MaxedOutPopupSale()
		{
			_root.StateMachine.SendEvent(States.MaxedOutPopupSale);
		}

		public void ImprovedBanner_Hide()
		{
			_improvedBanner.StateMachine.SendEvent(States.Hide);
		}

		public void ImprovedBanner_Show()
		{
			_improvedBanner.StateMachine.SendEvent(States.Show);
		}

		public void VaultPromocodeContainer_Hide()
		{
			_vaultPromocodeContainer.StateMachine.SendEvent(States.Hide);
		}

		public void VaultPromocodeContainer_Show()
		{
			_vaultPromocodeContainer.StateMachine.SendEvent(States.Show);
		}

		/// <summary>
		/// Selects which of three VaultValue layouts is displayed. SetPromocode fills the
		/// vaultPromoPercent text inside this node.
		/// </summary>
		public void VaultValue_One()
		{
			_vaultValue.StateMachine.SendEvent(States.One);
		}

		public void VaultValue_Two()
		{
			_vaultValue.StateMachine.SendEvent(States.Two);
		}

		public void VaultValue_Three()
		{
			_vaultValue.StateMachine.SendEvent(States.Three);
		}

		/// <summary>
		/// YouHaveSavedSwitch and UnlockTextSwitch take the same three events: Default, Above and
		/// Hide.
		/// </summary>
		public void YouHaveSavedSwitch_Default()
		{
			_youHaveSavedSwitch.StateMachine.SendEvent(States.Default);
		}

		public void YouHaveSavedSwitch_Above()
		{
			_youHaveSavedSwitch.StateMachine.SendEvent(States.Above);
		}

		public void YouHaveSavedSwitch_Hide()
		{
			_youHaveSavedSwitch.StateMachine.SendEvent(States.Hide);
		}

		public void Switch_Hide()
		{
			_switch.StateMachine.SendEvent(States.Hide);
		}

		public void Switch_Show()
		{
			_switch.StateMachine.SendEvent(States.Show);
		}

		/// <summary>
		/// The close, unlock and ok buttons each accept NoSoundHover, YesSoundHover and Up. The
		/// reward tooltip button accepts only Up.
		/// </summary>
		public void CloseBtn_NoSoundHover()
		{
			_closeBtn.StateMachine.SendEvent(States.NoSoundHover);
		}

		public void CloseBtn_YesSoundHover()
		{
			_closeBtn.StateMachine.SendEvent(States.YesSoundHover);
		}

		public void CloseBtn_Up()
		{
			_closeBtn.StateMachine.SendEvent(States.Up);
		}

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

		public void RewardTooltipBtn_Up()
		{
			_rewardTooltipBtn.StateMachine.SendEvent(States.Up);
		}

		public void StatesPurchases_Show()
		{
			_statesPurchases.StateMachine.SendEvent(States.Show);
		}

		public void StatesPurchases_Hide()
		{
			_statesPurchases.StateMachine.SendEvent(States.Hide);
		}

		public void UnlockTextSwitch_Default()
		{
			_unlockTextSwitch.StateMachine.SendEvent(States.Default);
		}

		public void UnlockTextSwitch_Above()
		{
			_unlockTextSwitch.StateMachine.SendEvent(States.Above);
		}

		public void UnlockTextSwitch_Hide()
		{
			_unlockTextSwitch.StateMachine.SendEvent(States.Hide);
		}

		public void OkBtn_NoSoundHover()
		{
			_okBtn.StateMachine.SendEvent(States.NoSoundHover);
		}

		public void OkBtn_YesSoundHover()
		{
			_okBtn.StateMachine.SendEvent(States.YesSoundHover);
		}

		public void OkBtn_Up()
		{
			_okBtn.StateMachine.SendEvent(States.Up);
		}

		public void TimerAppearance_Hide()
		{
			_timerAppearance.StateMachine.SendEvent(States.Hide);
		}

		public void TimerAppearance_Show()
		{
			_timerAppearance.StateMachine.SendEvent(States.Show);
		}

		/// <summary>
		/// SetTime sends this event itself, and SetDays sends the Days event. Callers only need
		/// these methods to switch the timer layout without changing its values.
		/// </summary>
		public void TimerVault_Hours()
		{
			_timerVault.StateMachine.SendEvent(States.Hours);
		}

		public void TimerVault_Days()
		{
			_timerVault.StateMachine.SendEvent(States.Days);
		}

		/// <summary>
		/// Order matters because lookups are scoped to parents found earlier. root and
		/// timerAppearance are found first, then their children, then the grandchildren such as the
		/// timer digits under timer_popup. Both buttons contain a child with the id "UnlockTxt".
		/// Searching within each button keeps the two apart.
		/// </summary>
		protected override void InitializeComponents()
		{
			_root = _sceneObject.FindById<ControlNode>("root");
			_timerAppearance = _sceneObject.FindById<ControlNode>("timerAppearance");
			_improvedBanner = _root.FindById<ControlNode>("ImprovedBanner");
			_vaultPromocodeContainer = _root.FindById<ControlNode>("VaultPromocodeContainer");
			_coinsAmount = _root.FindById<ContainerNode>("CoinsAmount");
			_youHaveSavedSwitch = _root.FindById<ControlNode>("YouHaveSavedSwitch");
			_switch = _root.FindById<ControlNode>("Switch");
			_closeBtn = _root.FindById<ButtonNode>("CloseBtn");
			_unlockBtn = _root.FindById<ButtonNode>("UnlockBtn");
			_statusPoints = _root.FindById<ContainerNode>("StatusPoints");
			_rewardIconHolder = _root.FindById<LinearLayoutGroupNode>("rewardIconHolder");
			_rewardTooltipBtn = _root.FindById<ButtonNode>("rewardTooltipBtn");
			_statesPurchases = _root.FindById<ControlNode>("statesPurchases");
			_rewardTooltipHolder = _root.FindById<ContainerNode>("rewardTooltipHolder");
			_oddsDisclosureHolder = _root.FindById<ContainerNode>("OddsDisclosureHolder");
			_lable = _root.FindById<ContainerNode>("lable");
			_unlockTextSwitch = _root.FindById<ControlNode>("UnlockTextSwitch");
			_saleIndicator = _root.FindById<ContainerNode>("SaleIndicator");
			_moreCoinsIndicator = _root.FindById<ContainerNode>("MoreCoinsIndicator");
			_okBtn = _root.FindById<ButtonNode>("OkBtn");			
			_timerVault = _timerAppearance.FindById<ControlNode>("timerVault");			
			_vaultValue = _vaultPromocodeContainer.FindById<ControlNode>("VaultValue");			
			_coinsAmountTxt = _coinsAmount.FindById<BitmapTextNode>("CoinsAmountTxt");			
			_was_coins = _switch.FindById<BitmapTextNode>("was_coins");			
			_cross_line = _switch.FindById<NinePatchNode>("cross_line");			
			_benefitsHolder = _statusPoints.FindById<ContainerNode>("benefitsHolder");			
			_amountTxt = _oddsDisclosureHolder.FindById<RenderTargetNode>("AmountTxt");			
			_multiplierText = _saleIndicator.FindById<BitmapTextNode>("multiplierText");			
			_was_price = _saleIndicator.FindById<BitmapTextNode>("was_price");			
			_percent_txt = _moreCoinsIndicator.FindById<BitmapTextNode>("percent_txt");			
			_timer_popup = _timerVault.FindById<ContainerNode>("timer_popup");			
			_unlockBtnUnlockTxt = _unlockBtn.FindById<BitmapTextNode>("UnlockTxt");			
			_okBtnUnlockTxt = _okBtn.FindById<BitmapTextNode>("UnlockTxt");			
			_vaultPromoPercent = _vaultValue.FindById<BitmapTextNode>("vaultPromoPercent");			
			_hh = _timer_popup.FindById<BitmapTextNode>("hh");			
			_mm = _timer_popup.FindById<BitmapTextNode>("mm");			
			_ss = _timer_popup.FindById<BitmapTextNode>("ss");			
			_days = _timer_popup.FindById<BitmapTextNode>("days");
			// Runs after every field is assigned.
			base.InitializeComponents();
		}
	}
}
