/*
 * A tutorial popup whose scene has a root holding a page placeholder and a close button.
 * CloseBtn_Up and CloseBtn_Off send "up" or "off" to the close button's own state machine.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Fsm;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.StarStore.Tutorial
{
    [DynamicSceneResource("{RomanRiddle}/StarStoreTutorial/scene.object", AsyncStates.PreloadedAuto)]
    public class StarStoreTutorialPopup : PopupV3Layout<Unit>
    {
        public static class States
        {
            public const string Up = "up";
            public const string Off = "off";
        }

        /// <summary>
        /// Both other nodes are looked up inside this root.
        /// </summary>
        protected ProjectionBoundsNode _tutorialRoot;
        protected BoundsLayoutElementNode _pagesPlaceholder;
        protected ButtonNode _closeBtn;

        public StarStoreTutorialPopup(ContainerNode node) : base(node)
        {
        }

        //Block: CloseBtn
        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }
        public void CloseBtn_Off()
        {
            _closeBtn.StateMachine.SendEvent("off");
        }

        protected override void InitializeComponents()
        {
            // _tutorialRoot must be found before the placeholder and the close button are searched
            // inside it. The base call comes after all three are assigned.
            _tutorialRoot = _sceneObject.FindById<ProjectionBoundsNode>("tutorialRoot");
            _pagesPlaceholder = _tutorialRoot.FindById<BoundsLayoutElementNode>("pagesPlaceholder");
            _closeBtn = _tutorialRoot.FindById<ButtonNode>("CloseBtn");
            base.InitializeComponents();
        }
    }
}
