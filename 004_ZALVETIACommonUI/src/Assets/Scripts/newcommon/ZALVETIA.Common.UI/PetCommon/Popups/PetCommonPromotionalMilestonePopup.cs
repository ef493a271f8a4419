/*
 * Binds a promotional milestone popup that shows a pet name, a remaining treat-point count, a
 * countdown timer and a progress bar over a caller-supplied background. The popup closes with a
 * bool. The close button closes it with false, while the get-going button only raises
 * GetGoingBtnClicked and leaves any closing to the handlers of that event. InitializeComponents
 * finds the nodes that OnInitialize and the setters use, so it must run first.
 */
using System;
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
    [SceneResource("PetCommon/PromotionalPopup/promoPopup.object")]
    public class PetCommonPromotionalMilestonePopup : PopupV3Layout<bool>, IPetPromotionalMilestonePopup
    {
        public ContainerNode BackgroundHolder => _backgroundHolder;
        public ContainerNode ProgressBarBackgroundHolder => _progressBgHolder;
        public ContainerNode ProgressBarFiller => _progressLineHolder;
        
        public static class States
        {
            public const string Up = "up";
        }

        /// <summary>
        /// Raised on each get-going click; with no subscriber, the click has no effect.
        /// </summary>
        public event Action GetGoingBtnClicked;
        
        public PetCommonPromotionalMilestonePopup(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _getGoingBtn.Clicked += OnGetGoingBtnClicked;
            // The close button always closes with false, and this class never calls Close with
            // true itself.
            _closeBtn.Clicked += () => Close(false);
        }

        private void OnGetGoingBtnClicked()
        {
            GetGoingBtnClicked?.Invoke();
        }
        
        public void SetRemainingTreatPoints(int value) => _treatsAmount.TextRenderer.Number = value;

        public void SetPetName(string name) => _petName.TextRenderer.Text = name;

        /// <summary>
        /// The displayed text comes from the ToTimeWithTotalHoursString extension applied to the
        /// TimeSpan.
        /// </summary>
        public void SetTimer(TimeSpan value) => _timerText.TextRenderer.Text = value.ToTimeWithTotalHoursString();

        public void SetBackground(WebImageNode background)
        {
            if (background == null)
                return;
            
            _backgroundHolder.AddChild(background);
        }

        /// <summary>
        /// Both images are added or neither is, since one null argument returns before any AddChild
        /// call.
        /// </summary>
        public void SetProgressBar(WebImageNode background, WebImageNode filler)
        {
            if (background == null || filler == null)
                return;
            
            _progressBgHolder.AddChild(background);
            _progressLineHolder.AddChild(filler);
        }

        public void GetGoingBtn_Up() => _getGoingBtn.StateMachine.SendEvent(States.Up);

        public void CloseBtn_Up() => _closeBtn.StateMachine.SendEvent(States.Up);

        /// <summary>
        /// _content is looked up before the three holders that are searched inside it. The other
        /// nodes are found from the scene root.
        /// </summary>
        protected override void InitializeComponents()
        {
            _content = _sceneObject.FindById<ControlNode>("content");
            _getGoingBtn = _sceneObject.FindById<ButtonNode>("getGoingBtn");
            _treatsAmount = _sceneObject.FindById<BitmapTextNode>("treatsAmount");
            _petName = _sceneObject.FindById<BitmapTextNode>("petName");
            _timerText = _sceneObject.FindById<BitmapTextNode>("timerText");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _backgroundHolder = _content.FindById<ContainerNode>("backgroundHolder");
            _progressBgHolder = _content.FindById<ContainerNode>("progressBgHolder");
            _progressLineHolder = _content.FindById<ContainerNode>("progressLineHolder");
            base.InitializeComponents();
        }

        protected ControlNode _content;
        protected ButtonNode _getGoingBtn;
        protected BitmapTextNode _treatsAmount;
        protected BitmapTextNode _petName;
        protected BitmapTextNode _timerText;
        protected ButtonNode _closeBtn;
        protected ContainerNode _backgroundHolder;
        protected ContainerNode _progressBgHolder;
        protected ContainerNode _progressLineHolder;
    }
}
