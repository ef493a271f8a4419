/*
 * Shows a pet reward summary with the pet's level and a close button. The popup's bool result is
 * set to true when the button closes it. InitializeComponents fills the node fields that
 * OnInitialize and SetPetLevel rely on.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Popups {
    [SceneResource("PetCommon/RewardSummaryPopup/scene.object")]
    public class PetRewardSummaryPopup : PopupV3Layout<bool>, IPetRewardSummaryPopup {

        public static class States {
            #region States type

            public const string Up = "up";

            #endregion
        }

        protected ControlNode _backgroundHolder;
        protected BitmapTextNode _levelValue;
        protected ButtonNode _closeBtn;

        public PetRewardSummaryPopup(ContainerNode node) : base(node) { }

        protected override void OnInitialize() {
            base.OnInitialize();
            // The close button is the only place in this class that closes the popup, and it
            // always passes true.
            _closeBtn.Clicked += () => { Close(true); };
        }

        public void SetPetLevel(int level) {
            // Sets the renderer's numeric value, so the text renderer formats the level rather
            // than code here turning it into a string.
            _levelValue.TextRenderer.Number = level;
        }

        public void SetBackground(WebImageNode background) {
        }

        public void CloseBtn_Up() {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents() {
            _backgroundHolder = _sceneObject.FindById<ControlNode>("backgroundHolder");
            _levelValue = _sceneObject.FindById<BitmapTextNode>("levelValue");
            _closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
            base.InitializeComponents();
        }
    }
}
