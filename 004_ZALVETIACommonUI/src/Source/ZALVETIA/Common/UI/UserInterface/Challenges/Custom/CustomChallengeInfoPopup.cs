/*
 * Popup for custom challenge info, built from the scene resource named in the attribute.
 * InitializeComponents finds the InfoScreen, Background and CloseBtn nodes by id before the base
 * initialization runs. PostInitialize needs _background, so it must be called after that.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UserInterface.Challenges.Custom.Assets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UserInterface.Challenges.Custom
{
    [SceneResource("CustomChallenge/InfoPopup/scene.object")]
    public class CustomChallengeInfoPopup : PopupV3Layout<Unit>
    {
        public static class States
        {
            public const string Up = "up";
        }

        protected ControlNode _infoScreen;
        protected ButtonNode _closeBtn;

        protected ControlNode _background;

        public CustomChallengeInfoPopup(ContainerNode root) : base(root)
        {
        }

        public void CloseBtn_Up()
        {
            // Sends the "up" event to the close button's own state machine.
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        public void PostInitialize(CustomChallengeInfoAssets assets)
        {
            // Puts the ViewPrizes image into Background through SetSingleChild.
            _background.SetSingleChild(assets.ViewPrizes);
        }

        protected override void InitializeComponents()
        {
            _infoScreen = _sceneObject.FindById<ControlNode>("InfoScreen");
            _background = _infoScreen.FindById<ControlNode>("Background");
            _closeBtn = _infoScreen.FindById<ButtonNode>("CloseBtn");

            base.InitializeComponents();
        }
    }
}
