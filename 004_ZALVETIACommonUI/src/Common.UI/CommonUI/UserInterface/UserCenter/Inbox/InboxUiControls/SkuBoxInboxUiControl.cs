/*
 * Shows a SKU box reward row from the same scene file as the skin spin row. SetState maps a
 * SkuBoxTypeEnum to matching text and title states, and SetIcon puts a caller-built control into
 * the icon holder. The collect button raises OnClaimClicked with the current Strategy on every
 * click. Its handler is attached once in OnInitialize and never removed, and SetCollectedState
 * only sends "dis" to the button's state machine.
 */
using ZALVETIA.Common.UI.Model.Inbox;
using Slots.Common.API.Model.SkuBox;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using System;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    [NotUniquePerMoment(3)]
    [DynamicSceneResource("{UserInbox}/TabContentPane/spinSkin.object")]
    public class SkuBoxInboxUiControl : Slots.Common.Scene.ScrollItemUiControl, ISkuBoxUiControl
	{
        #region FSM STATES

        /// <summary>
        /// The bindings below send these values as literals, so editing a constant does not change
        /// what they send.
        /// </summary>
        public static class States
        {
            public const string SkinSpin = "skinSpin";
            public const string Hammer = "hammer";
            public const string Up = "up";
            public const string Dis = "dis";
        }


        #endregion

        #region CONTROLS

        protected ControlNode _root;
        protected ControlNode _text;
        protected ControlNode _title;
        protected ButtonNode _collectButton;
        protected ControlNode _skinIconHolder;

        /// <summary>
        /// All five nodes are searched under root, so root must be assigned first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _root = _sceneObject.FindById<ControlNode>("root");
            _text = _root.FindById<ControlNode>("text");
            _title = _root.FindById<ControlNode>("title");
            _collectButton = _root.FindById<ButtonNode>("collectButton");
            _skinIconHolder = _root.FindById<ControlNode>("skinIconHolder");
            
            base.InitializeComponents();
        }

        #endregion


        #region PROPERTIES
        
        public IInboxItemHandlingStrategy Strategy { get; set; }

        #endregion

        #region EVENT HANDLERS
        
        public event Action<IInboxItemHandlingStrategy> OnClaimClicked;

        #endregion

        #region CONSTRUCTORS

        public SkuBoxInboxUiControl(ContainerNode root) : base(root)
        {
        }

        #endregion

        #region METHODS

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _collectButton.Clicked += OnClaimedClicked;
        }

        #region EVENTS HANDLING

        /// <summary>
        /// Strategy is read when the click happens, so a value set after initialization is the one
        /// passed on; unset means null.
        /// </summary>
        private void OnClaimedClicked()
        {
            OnClaimClicked?.Invoke(Strategy);
        }

        #endregion
        /// <summary>
        /// Adds the control as a child without clearing the holder, so a second call leaves the
        /// earlier icon in place beside the new one.
        /// </summary>
        public void SetIcon(UiControl uiControl)
        {
            _skinIconHolder.AddChild(uiControl);
        }

        /// <summary>
        /// Only the button's state changes; clicks still reach OnClaimedClicked.
        /// </summary>
        public void SetCollectedState()
        {
            CollectButton_Dis();
        }

        /// <summary>
        /// Skin sends "skinSpin" to both text and title, and Hammer sends "hammer" to both. Any
        /// other value sends nothing and leaves the previous states showing.
        /// </summary>
        public void SetState(SkuBoxTypeEnum type)
        {
            switch (type)
            {
                case  SkuBoxTypeEnum.Skin:
                    Text_SkinSpin();
                    Title_SkinSpin();
                    break;
                
                case SkuBoxTypeEnum.Hammer:
                    Text_Hammer();
                    Title_Hammer();
                    break;
            }
        }
        #endregion

		#region FSM BINDING
		public void Text_SkinSpin()
		{
			_text.StateMachine.SendEvent("skinSpin");
		}

		public void Text_Hammer()
		{
			_text.StateMachine.SendEvent("hammer");
		}

		public void Title_SkinSpin()
		{
			_title.StateMachine.SendEvent("skinSpin");
		}

		public void Title_Hammer()
		{
			_title.StateMachine.SendEvent("hammer");
		}

		/// <summary>
		/// Sends "up" to the collect button's state machine.
		/// </summary>
		public void CollectButton_Up()
		{
			_collectButton.StateMachine.SendEvent("up");
		}

		public void CollectButton_Dis()
		{
			_collectButton.StateMachine.SendEvent("dis");
		}
		#endregion
	}
}
