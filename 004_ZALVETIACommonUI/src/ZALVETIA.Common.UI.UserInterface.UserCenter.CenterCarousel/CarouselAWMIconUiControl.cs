/*
 * Binds the AWM carousel icon scene object to code: InitializeComponents finds the AWMIconBtn
 * button node, and AWMIconBtn_Up sends the "up" event to that button's state machine, so
 * InitializeComponents must run before AWMIconBtn_Up is called.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.CenterCarousel
{
    [SceneResource("BottomPanelCarousel/AWM/awm.object")]
    public class CarouselAWMIconUiControl : UiControl, IUserCenterCarouselIcon
    {
        protected ButtonNode _aWMIconBtn;

        public CarouselAWMIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void AWMIconBtn_Up()
        {
            _aWMIconBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            _aWMIconBtn = _sceneObject.FindById<ButtonNode>("AWMIconBtn");
            base.InitializeComponents();
        }

        public static class States
        {
            public const string Up = "up";
        }
    }
}
