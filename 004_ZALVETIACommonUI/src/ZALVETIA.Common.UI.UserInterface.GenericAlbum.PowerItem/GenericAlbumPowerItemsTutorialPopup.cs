/*
 * Tutorial popup for power items that finds a background placeholder and a close button in its
 * scene, and exposes the placeholder for callers to fill. CloseBtn_Up sends the up event to the
 * close button's state machine.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.Tooltips;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.PowerItem
{
    [SceneResource("GenericAlbum/Tutorial/powerItemsTutorial.object")]
    public class GenericAlbumPowerItemsTutorialPopup : PopupV3Layout<Unit>
    {
        protected ControlNode _bgPlaceholder = null!; /* generated */
        protected ButtonNode _closeBtn = null!; /* generated */

        public ContainerNode BackgroundPlaceholder => _bgPlaceholder;

        public GenericAlbumPowerItemsTutorialPopup(ContainerNode node)
            : base(node)
        {
        }

        public static class States
        {
            public const string Up = "up";
        }
        public  void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }
            
            
        protected override void InitializeComponents()
        {
            _bgPlaceholder = _sceneObject.FindById<ControlNode>("bgPlaceholder");
            // The scene id is CloseBtn with a capital C, and this class attaches no click handler
            // to it.
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            base.InitializeComponents();
        }
    }
}
