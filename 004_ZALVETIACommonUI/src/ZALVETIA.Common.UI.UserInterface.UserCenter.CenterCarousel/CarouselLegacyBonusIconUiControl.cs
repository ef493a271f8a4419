/*
 * Drives the legacy bonus carousel icon, whose TTBIcon control switches between a default look and
 * a legacy madness look, each with a show event and a hide event. InitializeComponents finds
 * TTBIcon and TTBIconBtn directly in the scene object, and the icon and logo nodes under TTBIcon.
 * UpdateMadnessIndication chooses which show event to send from a flag. The hide events are sent
 * only through their own methods.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.CenterCarousel
{
    [SceneResource("BottomPanelCarousel/LegacyBonus/legacyBonus.object")]
    public class CarouselLegacyBonusIconUiControl : UiControl, IUserCenterCarouselIcon
    {
        protected ControlNode _tTBIcon;
        protected ButtonNode _tTBIconBtn;
        protected ContainerNode _icon;
        protected RenderStatesNode _logo;

        public CarouselLegacyBonusIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// true sends legacyMadnessShow and false sends defaultShow. The event is sent again on
        /// every call, with no check of the current state.
        /// </summary>
        public void UpdateMadnessIndication(bool isActive)
        {
            if (isActive)
                TTBIcon_LegacyMadnessShow();
            else
                TTBIcon_DefaultShow();
        }

        public void TTBIcon_DefaultShow()
        {
            _tTBIcon.StateMachine.SendEvent(States.DefaultShow);
        }

        public void TTBIcon_DefaulthHide()
        {
            _tTBIcon.StateMachine.SendEvent(States.DefaulthHide);
        }

        public void TTBIcon_LegacyMadnessShow()
        {
            _tTBIcon.StateMachine.SendEvent(States.LegacyMadnessShow);
        }

        public void TTBIcon_LegacyMadnessHide()
        {
            _tTBIcon.StateMachine.SendEvent(States.LegacyMadnessHide);
        }

        public void TTBIconBtn_Up()
        {
            _tTBIconBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            // icon and logo are searched under TTBIcon, so TTBIcon is found first. TTBIconBtn is
            // searched from the scene root, not under TTBIcon.
            _tTBIcon = _sceneObject.FindById<ControlNode>("TTBIcon");
            _tTBIconBtn = _sceneObject.FindById<ButtonNode>("TTBIconBtn");
            _icon = _tTBIcon.FindById<ContainerNode>("icon");
            _logo = _tTBIcon.FindById<RenderStatesNode>("logo");
            base.InitializeComponents();
        }

        public static class States
        {
            public const string DefaultShow = "defaultShow";
            public const string DefaulthHide = "defaulthHide";
            public const string LegacyMadnessShow = "legacyMadnessShow";
            public const string LegacyMadnessHide = "legacyMadnessHide";
            public const string Up = "up";
        }
    }
}
