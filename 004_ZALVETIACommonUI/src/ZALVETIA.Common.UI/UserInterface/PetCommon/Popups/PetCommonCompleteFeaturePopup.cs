/*
 * Popup shown for a completed feature: it finds a background holder, a pet character holder and a
 * close button in its scene object, and lets callers place a background image and a character
 * image into those holders. A null image is ignored, so the holder keeps whatever it already
 * contains. The close button can be sent its "up" event through CloseBtn_Up.
 */
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon.Popups
{
    [SceneResource("PetCommon/FeatureCompletedPopup/scene.object")]
    public class PetCommonCompleteFeaturePopup : PopupV3Layout<Unit>
    {
        public ContainerNode BackgroundHolder => _backgroundHolder;
        /// <summary>
        /// The holder is found as a RenderStatesNode but exposed here only as a ContainerNode.
        /// </summary>
        public ContainerNode PetCharacterHolder => _petCharacterHolder;

        public PetCommonCompleteFeaturePopup(ContainerNode node) : base(node)
        {
        }

        public void SetBackground(WebImageNode background)
        {
            if (background == null)
            {
                return;
            }
            // Each call adds another child; earlier backgrounds are not removed.
            _backgroundHolder.AddChild(background);
        }
        
        public void SetCharacter(WebImageNode character)
        {
            if (character == null)
            {
                return;
            }
            _petCharacterHolder.AddChild(character);
        }

        public static class States
        {
            public const string Up = "up";
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }

        protected override void InitializeComponents()
        {
            _backgroundHolder = _sceneObject.FindById<ContainerNode>("backgroundHolder");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            // Ids must match the scene exactly, including the capital letters in "CloseBtn".
            _petCharacterHolder = _sceneObject.FindById<RenderStatesNode>("petCharacterHolder");
            base.InitializeComponents();
        }

        protected ContainerNode _backgroundHolder;
        protected ButtonNode _closeBtn;
        protected RenderStatesNode _petCharacterHolder;
    }
}
