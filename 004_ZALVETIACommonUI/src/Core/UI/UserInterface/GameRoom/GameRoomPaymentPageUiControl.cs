/*
 * Binds the payment page popup, finding its title, close button and store item container directly
 * under the scene object. It exposes the container, where store items are placed, and the close
 * button. ShowOutOfToken switches the titles state machine to its out-of-tokens title, and
 * Titles_Boost switches it back.
 */
using System.Diagnostics.CodeAnalysis;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.GameRoom
{
    [SceneResource("GameRoom/PaymentPage/scene.object")]
    [SuppressMessage("ReSharper", "InconsistentNaming", Justification = "Generated file")]
    [SuppressMessage("ReSharper", "ConvertToAutoProperty")]
    public class GameRoomPaymentPageUiControl : PopupV3Layout<bool>
    {

        #region States


        public static class States
        {
            public const string Boost = "boost";
            public const string OutOfTokens = "outOfTokens";
            public const string Up = "up";
        }
        #endregion

        #region Fields

        protected ControlNode _titles;
        protected ButtonNode _closeBtn;
        protected LinearLayoutGroupNode _storeItemContainer;

        #endregion

        #region Properties

        public LinearLayoutGroupNode ItemContainer
        {
            get { return _storeItemContainer; }
        }
        
        public ButtonNode CloseButton
        {
            get { return _closeBtn; }
        }
        #endregion

        #region Ctor

        public GameRoomPaymentPageUiControl(ContainerNode node) : base(node)
        {
        }

        #endregion

        #region SceneObject
        
        /// <summary>
        /// Only sends the outOfTokens event to the titles; it does not open or show the popup
        /// itself.
        /// </summary>
        public void ShowOutOfToken()
        {
            Titles_OutOfTokens();
        }

        #endregion

        #region State switching

        public void Titles_Boost()
        {
            _titles.StateMachine.SendEvent("boost");
        }

        public void Titles_OutOfTokens()
        {
            _titles.StateMachine.SendEvent("outOfTokens");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }

        #endregion
        
        #region Node discovery

        /// <summary>
        /// All three nodes are searched directly under the scene object, so their order among
        /// themselves does not matter; the base call runs after they are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _titles = _sceneObject.FindById<ControlNode>("titles");
            _closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
            _storeItemContainer = _sceneObject.FindById<LinearLayoutGroupNode>("storeItemContainer");
            base.InitializeComponents();
        }

        #endregion
    }
}
