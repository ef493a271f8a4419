/*
 * A popup overlay with no result value, built from the clickMe scene resource. Clicking its single
 * button closes the popup with Unit.Nothing. The button is found in InitializeComponents, and
 * OnInitialize subscribes to its Clicked event, so the lookup must happen before OnInitialize
 * runs.
 */
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.TimeTravelBonus.Gallery
{
    [SceneResource("TimeTravelBonus/TtbGallery/clickMe.object")]
    public class TtbGalleryClickMeOverlayControl : PopupV3Layout<Unit>
    {
        protected ButtonNode _clickButton;

        [UsedImplicitly]
        public TtbGalleryClickMeOverlayControl(ContainerNode root) : base(root)
        {
        }

        protected override void OnInitialize()
        {
            // If _clickButton were still null here, this subscription would throw. That is why it
            // relies on InitializeComponents having run first.
            _clickButton.Clicked +=  () => Close(Unit.Nothing);
            base.OnInitialize();
        }

        public void ClickButton_Up() => _clickButton.StateMachine.SendEvent(States.Up);

        protected override void InitializeComponents()
        {
            _clickButton = _sceneObject.FindById<ButtonNode>("ClickButton");
            base.InitializeComponents();
        }

        public static class States
        {
            public const string Up = "up";
        }
    }
}
