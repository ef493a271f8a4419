/*
 * Binds a reward summary popup that shows the pet level and hosts a background image. The
 * background goes into the same holder exposed as FeatureSummaryHolder. The popup closes with true
 * when its close button is pressed. InitializeComponents must run before OnInitialize and the
 * setters, since they use the nodes it finds.
 */
using ZALVETIA.Common.UI.UserInterface.Pet.Popups;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Models;
using Slots.Common.Navigation;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon.Popups
{
    [SceneResource("PetCommon/RewardSummaryPopup/scene.object")]
    public class PetCommonRewardSummaryPopup : PopupV3Layout<bool>, IPetRewardSummaryPopup
    {
        public static class States
        {
            public const string Up = "up";
        }

        /// <summary>
        /// This is the same node that SetBackground fills, so feature summary content and the
        /// background share one parent.
        /// </summary>
        public ControlNode FeatureSummaryHolder => _backgroundHolder;

        public PetCommonRewardSummaryPopup(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _closeBtn.Clicked += () => Close(true);
        }


        public void SetPetLevel(int petLevel) => _levelValue.TextRenderer.Number = petLevel;

        public void SetBackground(WebImageNode background)
        {
            // Each call adds another child, and nothing here removes earlier backgrounds.
            _backgroundHolder.AddChild(background);
        }

        public void CloseBtn_Up() => _closeBtn.StateMachine.SendEvent(States.Up);

        protected override void InitializeComponents()
        {
            _backgroundHolder = _sceneObject.FindById<ControlNode>("backgroundHolder");
            _levelValue = _sceneObject.FindById<BitmapTextNode>("levelValue");
            _closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
            base.InitializeComponents();
        }
        
        protected ControlNode _backgroundHolder;
        protected BitmapTextNode _levelValue;
        protected ButtonNode _closeBtn;
    }
}
