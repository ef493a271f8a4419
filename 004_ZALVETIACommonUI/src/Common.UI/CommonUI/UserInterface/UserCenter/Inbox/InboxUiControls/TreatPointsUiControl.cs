/*
 * Shows a treat points row. SetAmount puts a number in the second text line, and the claim button
 * raises OnCollectButtonClicked with the Strategy current at click time. The click lambda is
 * attached in OnInitialize and never removed. ClaimButton_Up and ClaimButton_Dis only send "up" or
 * "dis" to the button's state machine.
 */
using ZALVETIA.Common.UI.Model.Inbox;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using System;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    [DynamicSceneResource("{UserInbox}/TabContentPane/dragonPet.object")]
    public class TreatPointsUiControl : Slots.Common.Scene.ScrollItemUiControl, IInboxUiControl
	{
        #region FSM STATES

        /// <summary>
        /// The bindings below send these values as literals, so editing them here has no effect on
        /// what is sent.
        /// </summary>
        public static class States
        {
            public const string Up = "up";
            public const string Dis = "dis";
        }


        #endregion

        #region CONTROLS

        protected ControlNode _root;
        protected BitmapTextNode _textLine_2;
        protected ButtonNode _claimButton;

        /// <summary>
        /// Both the text line and the button are searched under root, so root must be found first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _root = _sceneObject.FindById<ControlNode>("root");
            _textLine_2 = _root.FindById<BitmapTextNode>("textLine_2");
            _claimButton = _root.FindById<ButtonNode>("claimButton");
            
            base.InitializeComponents();
        }

        #endregion


        #region PROPERTIES
        
        public IInboxItemHandlingStrategy Strategy { get; set; }

        #endregion

        #region EVENT HANDLERS

        public event Action<IInboxItemHandlingStrategy> OnCollectButtonClicked;
        #endregion

        #region CONSTRUCTORS

        public TreatPointsUiControl(ContainerNode root) : base(root)
        {
        }

        #endregion

        #region METHODS

        protected override void OnInitialize()
        {
            base.OnInitialize();
			// The lambda is not stored, so it cannot be unsubscribed; Strategy is read only when a
			// click happens.
			_claimButton.Clicked += () =>
			{
				OnCollectButtonClicked?.Invoke(Strategy);
			};
        }

        #region FSM BINDING
        
        /// <summary>
        /// The int goes to the renderer's Number property rather than as a string, so no formatting
        /// is done in this class.
        /// </summary>
        public void SetAmount(int amount)
        {
			_textLine_2.TextLineRenderer.Number = amount;
        }
		
		public void ClaimButton_Up()
		{
			_claimButton.StateMachine.SendEvent("up");
		}

		public void ClaimButton_Dis()
		{
			_claimButton.StateMachine.SendEvent("dis");
		}

        #endregion
        #endregion
    }
}
