/*
 * Backs the power-items tutorial popup, built on PopupV3Layout with a Unit result.
 * InitializeComponents finds the background placeholder and close button before base
 * initialization, and CloseBtn_Up sends the close button its Up event.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.PowerItem
{
    [DynamicSceneResource("{RomanRiddle}/Tutorial/powerItemsTutorial.object")]
    public class AlbumPowerItemsTutorialPopup : PopupV3Layout<Unit>
    {
        #region Nested Types

        public static class States
        {
            public const string Up = "up";
        }

        #endregion

        #region Ui Nodes

        protected ControlNode _bgPlaceholder;
        protected ButtonNode _closeBtn;

        #endregion

        #region Constructors

        public AlbumPowerItemsTutorialPopup(ContainerNode node)
            :
            base(node)
        {
        }

        #endregion

        #region Public State Machine Methods

        // CloseBtn
        public void CloseBtn_Up()
        {
            // Sends Up to the close button's state machine directly and returns nothing to await.
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// The lookups use the id "CloseBtn", with a capital C, and both nodes must be resolved
        /// before base.InitializeComponents runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _bgPlaceholder = _sceneObject.FindById<ControlNode>("bgPlaceholder");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            base.InitializeComponents();
        }

        #endregion
    }
}
