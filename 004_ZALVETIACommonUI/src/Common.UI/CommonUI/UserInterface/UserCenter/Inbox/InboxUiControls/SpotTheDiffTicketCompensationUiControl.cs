/*
 * Shows a compensation row with a title, a message and a claim button. SetTextData fills both
 * lines and moves the text states to "dynamic". The claim button works once per subscription: its
 * handler unsubscribes itself, sends "dis" to the button and then raises OnClaimClicked with the
 * current Strategy. OnInitialize calls SubscribeButton, so a caller that wants the button to work
 * again after a claim must call it again. IconHolder exposes the logo's container so callers can
 * place an icon there.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using System;
using ZALVETIA.Common.UI.Model.Inbox;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    [NotUniquePerMoment(10)]
    [DynamicSceneResource("{UserInbox}/InboxPopup/std.object")]
    public class SpotTheDiffTicketCompensationUiControl : Slots.Common.Scene.ScrollItemUiControl, IInboxUiControl
	{
		#region FSM STATES

		/// <summary>
		/// The bindings below send these values as literals, so editing a constant does not change
		/// them.
		/// </summary>
		public static class States
		{
			public const string Default = "default";
			public const string Dynamic = "dynamic";
			public const string Icon = "icon";
			public const string Up = "up";
			public const string Dis = "dis";
		}


		#endregion

		#region CONTROLS

		protected ControlNode _textStates;
        protected ControlNode _logoStates;
            protected ButtonNode _claimBtnLegions;
                protected BitmapTextNode _stdLine2;
                protected BitmapTextNode _stdLine1;
            protected ContainerNode _iconHolder;
        public ContainerNode IconHolder => _iconHolder;
        
        public event Action<IInboxItemHandlingStrategy> OnClaimClicked;
        public IInboxItemHandlingStrategy Strategy { get; set; }
        /// <summary>
        /// textStates, logoStates and claimBtnLegions are searched from the scene object, and the
        /// text lines and icon holder inside the two state nodes, so those two nodes must be found
        /// first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _textStates = _sceneObject.FindById<ControlNode>("textStates");
            _logoStates = _sceneObject.FindById<ControlNode>("logoStates");
            _claimBtnLegions = _sceneObject.FindById<ButtonNode>("claimBtnLegions");
            _stdLine2 = _textStates.FindById<BitmapTextNode>("stdLine2");
            _stdLine1 = _textStates.FindById<BitmapTextNode>("stdLine1");
            _iconHolder = _logoStates.FindById<ContainerNode>("iconHolder");
            
            base.InitializeComponents();
        }
        #endregion

        #region CONSTRUCTOR

        public SpotTheDiffTicketCompensationUiControl(ContainerNode root) : base(root)
        {
        }
        #endregion


        protected override void OnInitialize()
        {
            base.OnInitialize();
            SubscribeButton();
        }

        public void SetTextData(string title, string messageText)
        {
            _stdLine1.TextRenderer.Text = title;
            _stdLine2.TextRenderer.Text = messageText;
            
            TextStates_Dynamic();
        }

        #region SUBSCRIBE\UNSUBSCRIBE
        
        /// <summary>
        /// Each call adds one handler, so calling it twice without UnSubscribeButton makes one
        /// click raise OnClaimClicked twice.
        /// </summary>
        public void SubscribeButton()
        {
            _claimBtnLegions.Clicked += OnCollectButtonClicked;
        }

        public void UnSubscribeButton()
        {
            _claimBtnLegions.Clicked -= OnCollectButtonClicked;
        }
        #endregion
        
        /// <summary>
        /// Listeners run after the button is already unwired and disabled, so making it usable
        /// again needs both SubscribeButton and ClaimBtnLegions_Up.
        /// </summary>
        private void OnCollectButtonClicked()
        {
            UnSubscribeButton();
            
            ClaimBtnLegions_Dis();
            OnClaimClicked?.Invoke(Strategy);
        }		


        #region FSM BINDING
		public void TextStates_Default()
		{
			_textStates.StateMachine.SendEvent("default");
		}

		public void TextStates_Dynamic()
		{
			_textStates.StateMachine.SendEvent("dynamic");
		}

		public void LogoStates_Default()
		{
			_logoStates.StateMachine.SendEvent("default");
		}

		public void LogoStates_Icon()
		{
			_logoStates.StateMachine.SendEvent("icon");
		}

		public void ClaimBtnLegions_Up()
		{
			_claimBtnLegions.StateMachine.SendEvent("up");
		}

		public void ClaimBtnLegions_Dis()
		{
			_claimBtnLegions.StateMachine.SendEvent("dis");
		}
		#endregion
		
	}
}
