/*
 * Drives a purchase popup for a pet accessory, built from a scene resource whose nodes
 * InitializeComponents looks up by id. Callers fill it through setters for the price, background
 * image, accessory icon, benefit icons and countdown. They switch its look by sending named events
 * from States to the state machines of several nodes. SetPopupStates picks between a yeti and a
 * tiger variant, moving both the pet and text state machines and writing the title into the
 * matching text node. Clicks on the buy and close buttons are re-raised as BuyBtnClicked and
 * CloseClicked.
 */
using System;
using ZALVETIA.Common.UI.Model.Payment;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UserInterface.BenefitIcons;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Popups
{
	[SceneResource("PetCommon/POPopup/POPopup.object")]
	public class PetAccessoryPaymentPagePopup : PopupV3Layout<PurchasePopupResult>
	{
		/// <summary>
		/// Event names that the methods below send to node state machines; the item names run
		/// petAccessory1 to petAccessory10, the same pattern SetTigerAccessoryIcon builds from a
		/// number.
		/// </summary>
		public static class States
		{
			public const string Default = "default";
			public const string Custom = "custom";
			public const string Tiger = "tiger";
			public const string Yeti = "yeti";
			public const string PetAccessory1 = "petAccessory1";
			public const string PetAccessory2 = "petAccessory2";
			public const string PetAccessory3 = "petAccessory3";
			public const string PetAccessory4 = "petAccessory4";
			public const string PetAccessory5 = "petAccessory5";
			public const string PetAccessory6 = "petAccessory6";
			public const string PetAccessory7 = "petAccessory7";
			public const string PetAccessory8 = "petAccessory8";
			public const string PetAccessory9 = "petAccessory9";
			public const string PetAccessory10 = "petAccessory10";
			public const string Up = "up";
			public const string Empty = "empty";
			public const string Intro = "intro";
			public const string Outro = "outro";
		}

		/// <summary>
		/// Raised from the buy button's Clicked handler set up in OnInitialize; the
		/// null-conditional call means a click with no subscriber does nothing.
		/// </summary>
		public event Action BuyBtnClicked;
		public event Action CloseClicked;

		protected ControlNode _particlesState;
		protected ControlNode _centerImageStates;
		protected ControlNode _petStates;
		protected ControlNode _textStates;
		protected ButtonNode _buyButton;
		protected ButtonNode _closeBtn;
		protected ControlNode _limitedStates;
		protected ControlNode _benefitsHolder;
		protected ContainerNode _centerImageHolder;
		protected ControlNode _itemStates;
		protected ControlNode _petStatesparticlesState;
		protected LinearLayoutGroupNode _itemPlaceholder;
		protected BitmapTextNode _itemTitleTxt;
		protected BitmapTextNode _yetiTitleTxt;
		protected BitmapTextNode _priceTxt;
		protected BitmapTextNode _sec;
		protected BitmapTextNode _min;
		protected BitmapTextNode _hr;

		public PetAccessoryPaymentPagePopup(ContainerNode node)
			: base(node)
		{
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			// Forwarding through lambdas lets callers subscribe to this popup rather than to the
			// button nodes; it uses the button fields that InitializeComponents fills.
			_buyButton.Clicked += () => BuyBtnClicked?.Invoke();
			_closeBtn.Clicked += () => CloseClicked?.Invoke();
		}

		public void SetPrice(double price)
		{
			// Unlike PetAreYouSurePopup, no currency sign is added here; formatting comes entirely
			// from the fractional comma-separated extension.
			_priceTxt.TextRenderer.Text = price.ToCommaSeparatedStringWithFractional();
		}

		public void SetBg(WebImageNode background)
		{
			// Nothing here clears the holder first, so an earlier background stays alongside a new
			// one.
			_centerImageHolder.AddChild(background);
		}

		public void SetPopupStates(bool isYetiFeatureEnabled, string title)
		{
			// The flag decides both state machines and which of the two title nodes gets the text;
			// the other title node is left as it was.
			if (isYetiFeatureEnabled)
			{
				PetStates_Yeti();
				TextStates_Yeti();
				_yetiTitleTxt.TextRenderer.Text = title;
			}
			else
			{
				PetStates_Tiger();
				TextStates_Tiger();
				_itemTitleTxt.TextRenderer.Text = title;
			}
		}

		public void SetAccessoryIcon(LayoutElementUiControlBase icon)
		{
			_itemPlaceholder.AddLayoutElementAsChild(icon);
		}

		public void SetTigerAccessoryIcon(int accessoryId)
		{
			// Builds the event name from the number, so 3 gives petAccessory3, the name
			// ItemStates_PetAccessory3 sends; only 1 to 10 match a name in States. This posts the
			// event, while the ItemStates_ methods send it.
			_itemStates.PostStateMachineEvent($"petAccessory{accessoryId}");
		}

		public void AddBenefitIcons(BenefitIconsUiControl benefitIcons)
		{
			_benefitsHolder.AddChild(benefitIcons);
		}

		public void SetTimerInfo(TimeSpan timeSpan)
		{
			// TotalHours keeps whole days in the hour field: 1 day 2 h 5 min 9 s shows 26, 05, 09,
			// with D2 padding single digits to two.
			_hr.TextRenderer.Text = $"{(int)timeSpan.TotalHours:D2}";
			_min.TextRenderer.Text = $"{timeSpan.Minutes:D2}";
			_sec.TextRenderer.Text = $"{timeSpan.Seconds:D2}";
		}

		/// <summary>
		/// Each method from here on sends one fixed States event to one node's state machine, with
		/// no checks or other work.
		/// </summary>
		public void CenterImageStates_Default()
		{
			_centerImageStates.StateMachine.SendEvent(States.Default);
		}

		public void CenterImageStates_Custom()
		{
			_centerImageStates.StateMachine.SendEvent(States.Custom);
		}

		public void PetStates_Tiger()
		{
			_petStates.StateMachine.SendEvent(States.Tiger);
		}

		public void PetStates_Yeti()
		{
			_petStates.StateMachine.SendEvent(States.Yeti);
		}

		public void ItemStates_PetAccessory1()
		{
			_itemStates.StateMachine.SendEvent(States.PetAccessory1);
		}

		public void ItemStates_PetAccessory2()
		{
			_itemStates.StateMachine.SendEvent(States.PetAccessory2);
		}

		public void ItemStates_PetAccessory3()
		{
			_itemStates.StateMachine.SendEvent(States.PetAccessory3);
		}

		public void ItemStates_PetAccessory4()
		{
			_itemStates.StateMachine.SendEvent(States.PetAccessory4);
		}

		public void ItemStates_PetAccessory5()
		{
			_itemStates.StateMachine.SendEvent(States.PetAccessory5);
		}

		public void ItemStates_PetAccessory6()
		{
			_itemStates.StateMachine.SendEvent(States.PetAccessory6);
		}

		public void ItemStates_PetAccessory7()
		{
			_itemStates.StateMachine.SendEvent(States.PetAccessory7);
		}

		public void ItemStates_PetAccessory8()
		{
			_itemStates.StateMachine.SendEvent(States.PetAccessory8);
		}

		public void ItemStates_PetAccessory9()
		{
			_itemStates.StateMachine.SendEvent(States.PetAccessory9);
		}

		public void ItemStates_PetAccessory10()
		{
			_itemStates.StateMachine.SendEvent(States.PetAccessory10);
		}

		public void TextStates_Tiger()
		{
			_textStates.StateMachine.SendEvent(States.Tiger);
		}

		public void TextStates_Yeti()
		{
			_textStates.StateMachine.SendEvent(States.Yeti);
		}

		public void BuyButton_Up()
		{
			_buyButton.StateMachine.SendEvent(States.Up);
		}

		public void CloseBtn_Up()
		{
			_closeBtn.StateMachine.SendEvent(States.Up);
		}

		public void LimitedStates_Empty()
		{
			_limitedStates.StateMachine.SendEvent(States.Empty);
		}

		public void LimitedStates_Intro()
		{
			_limitedStates.StateMachine.SendEvent(States.Intro);
		}

		public void LimitedStates_Outro()
		{
			_limitedStates.StateMachine.SendEvent(States.Outro);
		}

		/// <summary>
		/// Later lookups search inside nodes found earlier, so the parents must be resolved first;
		/// base.InitializeComponents runs only after every field is set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_particlesState = _sceneObject.FindById<ControlNode>("particlesState");
			_centerImageStates = _sceneObject.FindById<ControlNode>("centerImageStates");
			_petStates = _sceneObject.FindById<ControlNode>("petStates");
			_textStates = _sceneObject.FindById<ControlNode>("textStates");
			_buyButton = _sceneObject.FindById<ButtonNode>("buyButton");
			_closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
			_limitedStates = _sceneObject.FindById<ControlNode>("limitedStates");
			_benefitsHolder = _sceneObject.FindById<ControlNode>("benefitsHolder");
			// Searched under centerImageStates, so SetBg places the background inside the node
			// that the CenterImageStates_ events switch.
			_centerImageHolder = _centerImageStates.FindById<ContainerNode>("centerImageHolder");
			_itemStates = _petStates.FindById<ControlNode>("itemStates");
			_petStatesparticlesState = _petStates.FindById<ControlNode>("particlesState");
			_itemPlaceholder = _petStates.FindById<LinearLayoutGroupNode>("itemPlaceholder");
			_itemTitleTxt = _textStates.FindById<BitmapTextNode>("itemTitleTxt");
			_yetiTitleTxt = _textStates.FindById<BitmapTextNode>("yetiTitleTxt");
			_priceTxt = _buyButton.FindById<BitmapTextNode>("priceTxt");
			_sec = _limitedStates.FindById<BitmapTextNode>("sec");
			_min = _limitedStates.FindById<BitmapTextNode>("min");
			_hr = _limitedStates.FindById<BitmapTextNode>("hr");
			base.InitializeComponents();
		}
	}
}
