/*
 * Binds the Boost Wheel carousel icon: InitializeComponents finds the BoostWheelIconBtn button
 * node, and BoostWheelIconBtn_Up sends "up" to that button's state machine, so initialization must
 * come first.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.CenterCarousel
{
    [SceneResource("BottomPanelCarousel/BoostWheel/boost.object")]
    public class CarouselBoostWheelUiControl : UiControl, IUserCenterCarouselIcon
    {
        protected ButtonNode _boostWheelIconBtn;

        public CarouselBoostWheelUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void BoostWheelIconBtn_Up()
        {
            _boostWheelIconBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            _boostWheelIconBtn = _sceneObject.FindById<ButtonNode>("BoostWheelIconBtn");
            base.InitializeComponents();
        }

        /// <summary>
        /// Up is the only event this control sends.
        /// </summary>
        public static class States
        {
            public const string Up = "up";
        }
    }
}
