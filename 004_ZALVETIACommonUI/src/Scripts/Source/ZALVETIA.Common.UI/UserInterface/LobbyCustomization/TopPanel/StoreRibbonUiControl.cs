/*
 * Plays a store special-offer ribbon by sending show, hide, idle or empty events to one state
 * node. Show and Hide are shortcuts for the show and hide events. The idle and empty events are
 * reachable only through the explicit state methods.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.TopPanel
{
    [SceneResource("LobbyCustomization/Top/storeRibbon.object")]
    public class StoreRibbonUiControl: UiControl
    {
        protected ControlNode _storeSpecialOffer;

        public static class States
        {
            public const string Empty = "empty";
            public const string Show = "show";
            public const string Idle = "idle";
            public const string Hide = "hide";
        }

        public StoreRibbonUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Show and Hide send their events without checking the current state, so repeated calls
        /// resend the same event.
        /// </summary>
        public void Show()
        {
            StoreSpecialOffer_Show();
        }

        public void Hide()
        {
            StoreSpecialOffer_Hide();
        }
        
        #region States methods
        public void StoreSpecialOffer_Empty() { _storeSpecialOffer.StateMachine.SendEvent("empty"); }
        public void StoreSpecialOffer_Show() { _storeSpecialOffer.StateMachine.SendEvent("show"); }
        public void StoreSpecialOffer_Idle() { _storeSpecialOffer.StateMachine.SendEvent("idle"); }
        public void StoreSpecialOffer_Hide() { _storeSpecialOffer.StateMachine.SendEvent("hide"); }

        /// <summary>
        /// The storeSpecialOffer node must be resolved here before Show or Hide is called.
        /// </summary>
        protected override void InitializeComponents()
        {
            _storeSpecialOffer = _sceneObject.FindById<ControlNode>("storeSpecialOffer");
            base.InitializeComponents();
        }
        #endregion        
    }
}
