/*
 * Shows a banner row with claim and reveal buttons. OnInitialize attaches one lambda per button,
 * which raises OnClaimButtonClicked or OnRevealButtonClicked with the Strategy current at click
 * time. The other methods set the two text lines, the booster count and button states through each
 * node's state machine. BackgroundHolder and IconHolder hand the placeholder nodes to callers for
 * their own content. ButtonStates_Claim and ButtonStates_Reveal send "claim" or "reveal" to the
 * buttonStates node, separately from the per-button "up" and "dismis" events.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using System;
using ZALVETIA.Common.UI.Model.Inbox;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
	[NotUniquePerMoment(2)]
	[DynamicSceneResource("{UserInbox}/TabContentPane/snapsBanner.object")]
	public class SnapsBannerUiControl : Slots.Common.Scene.ScrollItemUiControl, IInboxUiControl
	{
		#region FSM STATES

		/// <summary>
		/// The bindings send these values as literals, so a change here does not reach them.
		/// </summary>
		public static class States
		{
			public const string Hide = "hide";
			public const string Show = "show";
			public const string Claim = "claim";
			public const string Reveal = "reveal";
			public const string Up = "up";
			public const string Dismis = "dismis";
		}


		#endregion

		#region CONTROLS
		
		protected ControlNode _root;
			protected ControlNode _placeholderBg;
			protected ControlNode _placeholderIcon;
			protected ControlNode _backgroundBoosterAmount;
			protected ControlNode _buttonStates;
				protected BitmapTextNode _text2;
				protected BitmapTextNode _text1;
				protected BitmapTextNode _boostersAmountTxt;
				protected ButtonNode _claimBtn;
				protected ButtonNode _revealBtn;

		/// <summary>
		/// The placeholders, amount background and text nodes are searched from _root, but both
		/// buttons are searched inside _buttonStates, so _buttonStates must be assigned before
		/// them.
		/// </summary>
		protected override void InitializeComponents()
		{
			_root = _sceneObject.FindById<ControlNode>("root");
				_placeholderBg = _root.FindById<ControlNode>("placeholderBg");
				_placeholderIcon = _root.FindById<ControlNode>("placeholderIcon");
				_backgroundBoosterAmount = _root.FindById<ControlNode>("backgroundBoosterAmount");
				_buttonStates = _root.FindById<ControlNode>("buttonStates");
					_text2 = _root.FindById<BitmapTextNode>("text2");
					_text1 = _root.FindById<BitmapTextNode>("text1");
					_boostersAmountTxt = _root.FindById<BitmapTextNode>("boostersAmountTxt");
					_claimBtn = _buttonStates.FindById<ButtonNode>("claimBtn");
					_revealBtn = _buttonStates.FindById<ButtonNode>("revealBtn");
					
			base.InitializeComponents();
		}

		#endregion
		
		#region PROPERTIES

		public IInboxItemHandlingStrategy Strategy { get; set; }

		/// <summary>
		/// Exposes the background placeholder so a caller can add its own nodes; this control puts
		/// nothing there itself.
		/// </summary>
		public ControlNode BackgroundHolder => _placeholderBg;

		public ControlNode IconHolder => _placeholderIcon;

		#endregion

		#region EVENT HANDLERS

		public event Action<IInboxItemHandlingStrategy> OnClaimButtonClicked;
		public event Action<IInboxItemHandlingStrategy> OnRevealButtonClicked;

		#endregion

		#region CONSTRUCTORS

		public SnapsBannerUiControl(ContainerNode root) : base(root)
		{
		}

		#endregion

		#region METHODS

		protected override void OnInitialize()
		{
			base.OnInitialize();
			
			// The handlers are anonymous lambdas that are not stored, so they cannot be
			// unsubscribed and stay for the life of the control.
			_claimBtn.Clicked += () =>
			{
				OnClaimButtonClicked?.Invoke(Strategy);
			};
			
			_revealBtn.Clicked += () =>
			{
				OnRevealButtonClicked?.Invoke(Strategy);
			};
		}

		#region FSM BINDINGS

		public void SetTextLine1(string text)
		{
			_text1.TextRenderer.Text = text;
		}

		public void SetTextLine2(string text)
		{
			_text2.TextRenderer.Text = text;
		}

		/// <summary>
		/// The count is written with long.ToString, so 1500 shows as "1500" with no separators, and
		/// the amount background is shown afterwards even for zero.
		/// </summary>
		public void SetBoostersAmount(long boostersAmount)
		{
			_boostersAmountTxt.TextRenderer.Text = boostersAmount.ToString();
			BackgroundBoosterAmount_Show();
		}

		/// <summary>
		/// Enable and Disable send "up" and "dismis" to the button's state machine only; the click
		/// lambdas stay attached in both cases.
		/// </summary>
		public void DisableClaimButton()
		{
			ClaimBtn_Dismis();
		}

		public void EnableClaimButton()
		{
			ClaimBtn_Up();
		}

		public void DisableRevealButton()
		{
			RevealBtn_Dismis();
		}

		public void EnableRevealButton()
		{
			RevealBtn_Up();
		}

		/// <summary>
		/// Sends "reveal" to the whole buttonStates node, not to a single button.
		/// </summary>
		public void SetRevealButton()
		{
			ButtonStates_Reveal();
		}		
		
		/// <summary>
		/// Pairs with BackgroundBoosterAmount_Show, which SetBoostersAmount sends; this is the
		/// event that takes the amount background away again.
		/// </summary>
		public void BackgroundBoosterAmount_Hide()
		{
			_backgroundBoosterAmount.StateMachine.SendEvent("hide");
		}

		public void BackgroundBoosterAmount_Show()
		{
			_backgroundBoosterAmount.StateMachine.SendEvent("show");
		}

		public void ButtonStates_Claim()
		{
			_buttonStates.StateMachine.SendEvent("claim");
		}

		public void ButtonStates_Reveal()
		{
			_buttonStates.StateMachine.SendEvent("reveal");
		}

		public void ClaimBtn_Up()
		{
			_claimBtn.StateMachine.SendEvent("up");
		}

		public void ClaimBtn_Dismis()
		{
			_claimBtn.StateMachine.SendEvent("dismis");
		}

		public void RevealBtn_Up()
		{
			_revealBtn.StateMachine.SendEvent("up");
		}

		public void RevealBtn_Dismis()
		{
			_revealBtn.StateMachine.SendEvent("dismis");
		}

		#endregion
		#endregion
		

	}
}
