/*
 * Wraps a popup scene loaded from a fixed scene resource, finding its board and close button by id
 * and letting callers send the close button's up event. _closeBtn is only assigned in
 * InitializeComponents, so CloseBtn_Up depends on that having run first.
 */
using Monosyne.Scene.V3;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3.Widgets;
using Monosyne;
using Monosyne.Fsm;

namespace ZALVETIA.Common.UI.UserInterface.StampCard
{
    [SceneResource("StampCard/StampCardErrorPopup/stampCardScreen.object", Slots.Common.Scene.Resources.AsyncStates.SynchronouslyOnly)]
    public class StampCardErrorPopup : PopupV3Layout<Unit>
    {
        public static class States 
        {
            public const string Up = "up";
        }

        protected ControlNode _boardContent;
        protected ButtonNode _closeBtn;

        public StampCardErrorPopup(ContainerNode node) : base(node) { }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }

        protected override void InitializeComponents()
        {
            _boardContent = _sceneObject.FindById<ControlNode>("boardContent");
            // The close button is searched for under boardContent rather than the whole scene
            // object, so the board must be found first.
            _closeBtn = _boardContent.FindById<ButtonNode>("CloseBtn");
            base.InitializeComponents();
        }
    }
}
