/*
 * Presents a pet purchase page built from a scene resource, with a buy button whose clicks are
 * re-raised as BuyBtnClicked. The write-only Cost and Coins properties format numbers into the
 * price and coin text. SetTreatPointsAmount shows or hides the treat points text. Holders accept a
 * background image, benefit icons and, through IOddsHolderUiControl, an odds disclosure node. The
 * remaining methods send fixed events from States to the state machines of the background holder
 * and the two buttons.
 */
using System;
using ZALVETIA.Common.UI.Model.Payment;
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UserInterface.BenefitIcons;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Popups
{
	[SceneResource("PetPaymentPage/PaymentPage/scene.object")]
	public class PetPaymentPagePopup : PopupV3Layout<PurchasePopupResult>, IOddsHolderUiControl
	{
		public static class States {
			public const string RegularBg = "regularBg";
			public const string HolderBg = "holderBg";
			public const string NoSoundHover = "noSoundHover";
			public const string YesSoundHover = "yesSoundHover";
			public const string Up = "up";
		}

		public event Action BuyBtnClicked;

		protected BoundsLayoutElementNode _petPopup;
		protected ControlNode _bgHolderStates;
		protected ButtonNode _closeBtn;
		protected ButtonNode _buyBtn;
		protected BitmapTextNode _coinsRewardTxt;
		protected BitmapTextNode _treatPointsAmountTxt;
		protected ControlNode _benefitsIconsHolder;
		protected ControlNode _oddsDisclosureHolder;
		protected ContainerNode _bgHolder;
		protected BitmapTextNode _valueTxt;

		public ContainerNode OddsDisclosureHolder => _oddsDisclosureHolder;

		/// <summary>
		/// Cost uses the fractional variant of the comma-separated formatter and Coins the plain
		/// one.
		/// </summary>
		public double Cost
		{
			set => _valueTxt.TextRenderer.Text = value.ToCommaSeparatedStringWithFractional();
		}

		public double Coins
		{
			set => _coinsRewardTxt.TextRenderer.Text = value.ToCommaSeparatedString();
		}

		public PetPaymentPagePopup(ContainerNode node)
			: base(node)
		{
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			_buyBtn.Clicked += () => BuyBtnClicked?.Invoke();
		}

		public void SetBg(WebImageNode background)
		{
			_bgHolder.AddChild(background);
		}

		public void AddBenefitIcons(BenefitIconsUiControl benefitIcons)
		{
			_benefitsIconsHolder.AddChild(benefitIcons);
		}

		public void SetTreatPointsAmount(int amount)
		{
			// Zero hides the text; any other value, including a negative one, shows it. The number
			// is written even while hidden, so a later SetTreatPointsHidden(false) shows the last
			// amount.
			SetTreatPointsHidden(amount == 0);
			_treatPointsAmountTxt.TextRenderer.Number = amount;
		}

		public void SetTreatPointsHidden(bool value)
		{
			_treatPointsAmountTxt.Hidden = value;
		}

		public void BgHolderStates_RegularBg()
		{
			_bgHolderStates.StateMachine.SendEvent(States.RegularBg);
		}

		public void BgHolderStates_HolderBg()
		{
			_bgHolderStates.StateMachine.SendEvent(States.HolderBg);
		}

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

		public void BuyBtn_Up()
		{
			_buyBtn.StateMachine.SendEvent(States.Up);
		}

		/// <summary>
		/// Most nodes are searched under PetPopup, and bgHolder and valueTxt under nodes found just
		/// before them, so this order must hold; base.InitializeComponents runs last.
		/// </summary>
		protected override void InitializeComponents()
		{
			_petPopup = _sceneObject.FindById<BoundsLayoutElementNode>("PetPopup");
			_bgHolderStates = _petPopup.FindById<ControlNode>("bgHolderStates");
			_closeBtn = _petPopup.FindById<ButtonNode>("CloseBtn");
			_buyBtn = _petPopup.FindById<ButtonNode>("BuyBtn");
			_coinsRewardTxt = _petPopup.FindById<BitmapTextNode>("coinsRewardTxt");
			_treatPointsAmountTxt = _petPopup.FindById<BitmapTextNode>("treatPointsAmountTxt");
			_benefitsIconsHolder = _petPopup.FindById<ControlNode>("benefitsIconsHolder");
			_oddsDisclosureHolder = _petPopup.FindById<ControlNode>("OddsDisclosureHolder");
			// bgHolder sits inside bgHolderStates, so the image added by SetBg is under the node
			// switched by BgHolderStates_RegularBg and BgHolderStates_HolderBg.
			_bgHolder = _bgHolderStates.FindById<ContainerNode>("bgHolder");
			_valueTxt = _buyBtn.FindById<BitmapTextNode>("valueTxt");
			base.InitializeComponents();
		}
	}
}
