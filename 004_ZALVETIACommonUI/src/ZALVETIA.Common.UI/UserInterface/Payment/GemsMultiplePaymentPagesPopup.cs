/*
 * Binds a multiple-offer gems payment popup scene. InitializeComponents finds the state node, the
 * background, the close button, the item layout group and the odds-disclosure holder by id, and
 * the class then only exposes those nodes and a close event. Showing and hiding are done by
 * sending show or hide to the popup state machine. Outside code places content in the background,
 * items and odds disclosure through the exposed properties, after initialization has assigned
 * them.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Payment
{
    [SceneResource("Common/GemsPaymentPage/sceneMultipleOffers.object", AsyncStates.Dark)]
    public class GemsMultiplePaymentPagesPopup : PopupV3Layout<Unit>, IOddsHolderUiControl
    {
        /// <summary>
        /// Show and Hide drive the popupStates machine; Up goes to the close button's machine.
        /// </summary>
        public static class States
        {
            public const string Show    = "show";
            public const string Hide    = "hide";
            public const string Up      = "up";
        }

        protected ControlNode           _popupStates;
        protected ContainerNode         _backgroundHolder;
        protected ButtonNode            _closeBtn;
        protected LinearLayoutGroupNode _itemContainer;
        protected ContainerNode         _oddsDisclosureHolder;

        /// <summary>
        /// Forwards to the close button's Clicked, so subscribe only after InitializeComponents has
        /// assigned _closeBtn.
        /// </summary>
        public event Action CloseButtonClick
        {
            add    => _closeBtn.Clicked += value;
            remove => _closeBtn.Clicked -= value;
        }

        public ContainerNode BackgroundHolder => _backgroundHolder;
        /// <summary>
        /// Exposed so outside code can fill this layout group; nothing in this class adds children.
        /// </summary>
        public LinearLayoutGroupNode ItemContainer => _itemContainer;
        public ContainerNode OddsDisclosureHolder => _oddsDisclosureHolder;

        public GemsMultiplePaymentPagesPopup(ContainerNode node) : base(node)
		{
        }

        #region FSMEvents
		public void Show()            { PopupStates_Show(); }
		public void PopupStates_Show()            { _popupStates.StateMachine.SendEvent(States.Show); }
		public void PopupStates_Hide()            { _popupStates.StateMachine.SendEvent(States.Hide); }
		public void CloseBtn_Up()          { _closeBtn.StateMachine.SendEvent(States.Up); }

        #endregion
        
        /// <summary>
        /// popupStates has to be found first because the other four nodes are searched beneath it.
        /// </summary>
        protected override void InitializeComponents()
		{
		        _popupStates                = _sceneObject.FindById<ControlNode>("popupStates");
		        _backgroundHolder           = _popupStates.FindById<ContainerNode>("backgroundHolder");
		        _closeBtn                   = _popupStates.FindById<ButtonNode>("closeBtn");
		        _itemContainer              = _popupStates.FindById<LinearLayoutGroupNode>("itemContainer");
		        _oddsDisclosureHolder       = _popupStates.FindById<ContainerNode>("OddsDisclosureHolder");
        		base.InitializeComponents();
		}

    }
}
