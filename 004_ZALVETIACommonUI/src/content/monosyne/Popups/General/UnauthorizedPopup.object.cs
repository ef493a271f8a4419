/*
 * Shows a popup for the not-authorized and account-disabled cases, built from
 * UnauthorizedPopup.object. Its text area switches between those two states, and its OK button
 * closes the popup with no result. InitializeComponents finds the nodes and OnInitialize hooks OK
 * to Close. SubscribeOnSendLogItemClick overrides the SpecialSupportPopup hook and attaches touch
 * handlers to every text line, so touching the text routes to OnSendLogItemClick.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UserInterface.Popups
{
	[SceneResource(@"Popups/General/UnauthorizedPopup.object")]
	public class UnauthorizedPopup : SpecialSupportPopup<Unit>, IUnauthorizedPopup
	{
		protected ControlNode _unauthorized;
		protected ButtonNode _chatBtn;
		protected ControlNode _textStates;
		protected ButtonNode _closeBtn;
		protected ControlNode _popup_bounds;
		protected ButtonNode _okBtn;
		protected IReadOnlyCollection<BitmapTextNode> _textStatesline0;
		protected IReadOnlyCollection<BitmapTextNode> _textStatesline1;
		/// <summary>
		/// Exposes the chat button to code outside the popup; this class adds no click handler to
		/// it.
		/// </summary>
		public ButtonNode ChatButton => _chatBtn;

		public UnauthorizedPopup(ContainerNode node, ILogSenderWithPopup logSender)
			: base(node, logSender)
		{
		}

		protected override void OnInitialize ()
		{
			_okBtn.Clicked += () => Close(Unit.Nothing);
		}

		/// <summary>
		/// Switches the text to the account-disabled state by sending the same event as
		/// TextStates_AccountDisabled.
		/// </summary>
		public void AccountDisabledState()
		{
			TextStates_AccountDisabled();
		}

		protected override void SubscribeOnSendLogItemClick()
		{
			// line0 and line1 are collections because several nodes under TextStates can share
			// those ids. Each one gets its own touch hook, so touching any visible line reaches
			// OnSendLogItemClick.
			_textStatesline0.ForEach(x => AddTouchHook(x).TouchEvent += (o, e) =>
				e.FilterEvent<TouchEvent>(OnSendLogItemClick, true));
			_textStatesline1.ForEach(x => AddTouchHook(x).TouchEvent += (o, e) =>
				e.FilterEvent<TouchEvent>(OnSendLogItemClick, true));
		}

		public void ChatBtn_Up()
		{
			_chatBtn.StateMachine.SendEvent(States.Up);
		}

		public void ChatBtn_Dis()
		{
			_chatBtn.StateMachine.SendEvent(States.Dis);
		}

		public void TextStates_NotAuthorized()
		{
			_textStates.StateMachine.SendEvent(States.NotAuthorized);
		}

		public void TextStates_AccountDisabled()
		{
			_textStates.StateMachine.SendEvent(States.AccountDisabled);
		}

		public void OkBtn_Up()
		{
			_okBtn.StateMachine.SendEvent(States.Up);
		}

		public void OkBtn_Dis()
		{
			_okBtn.StateMachine.SendEvent(States.Dis);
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

		protected override void InitializeComponents()
		{
			_unauthorized = _sceneObject.FindById<ControlNode>("Unauthorized");
			_chatBtn = _unauthorized.FindById<ButtonNode>("ChatBtn");
			_textStates = _unauthorized.FindById<ControlNode>("TextStates");
			_closeBtn = _unauthorized.FindById<ButtonNode>("CloseBtn");
			_popup_bounds = _unauthorized.FindById<ControlNode>("popup_bounds");
			// OkBtn is looked up under TextStates rather than Unauthorized, so it must sit inside
			// the text states container in the scene.
			_okBtn = _textStates.FindById<ButtonNode>("OkBtn");
			_textStatesline0 = _textStates.FindAllById<BitmapTextNode>("line0");
			_textStatesline1 = _textStates.FindAllById<BitmapTextNode>("line1");
			base.InitializeComponents();
		}

		public static class States
		{
			public const string Up = "up";
			public const string Dis = "dis";
			public const string NotAuthorized = "not_authorized";
			public const string AccountDisabled = "account_disabled";
			public const string NoSoundHover = "noSoundHover";
			public const string YesSoundHover = "yesSoundHover";
		}
	}
}
