/*
 * Drives the palace room chat bubble: a character image, chapter text, a next button and a row of
 * step indicators that mark the current step. Indicators are tracked in _steps alongside their
 * layout children in _holderPaging. OnDeinitialize clears both before the base deinitializes, so a
 * reused popup starts with no indicators. HideAction exposes the hide state's enter action so
 * callers can work with the hide animation directly.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;
using System.Collections.Generic;

namespace ZALVETIA.Common.UI.UserInterface.Palace.Chat
{
    [SceneResource("Palace/BubblesChat/scene.object")]
    public class PalaceRoomChatPopup : PopupV3Layout<Unit>
    {
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
            public const string Dis = "dis";
        }

        #region Nodes

        protected ControlNode _contentStates;

        protected RenderStatesNode _holderCharacter;

        protected MultilineBitmapTextNode _chapterText;

        protected ButtonNode _nextBtn;

        protected LinearLayoutGroupNode _holderPaging;

        #endregion

        public ButtonNode NextButton => _nextBtn;

        public Rectangle CharacterBoundingRect => _holderCharacter.BoundingRect;

        public AbstractAction HideAction => _contentStates.StateMachine.FindStateById(States.Hide).EnterAction;

        /// <summary>
        /// Kept in step with _holderPaging's children, because AddStepIndicator and ClearSteps
        /// change both together; index i is the i-th indicator added.
        /// </summary>
        private readonly IList<PalaceRoomChatStepIndicatorUiControl> _steps = new List<PalaceRoomChatStepIndicatorUiControl>();

        public PalaceRoomChatPopup(ContainerNode node)
            : base(node)
        {
        }

        public void SetText(string text)
        {
            _chapterText.TextRenderer.Text = text;
        }

        public void AddStepIndicator(PalaceRoomChatStepIndicatorUiControl stepIndicatorUiControl)
        {
            _steps.Add(stepIndicatorUiControl);
            _holderPaging.AddLayoutElementAsChild(stepIndicatorUiControl);
        }

        public void AddCharacterImage(AbstractNode characterImage)
        {
            _holderCharacter.SetSingleChild(characterImage);
        }

        private void ClearSteps()
        {
            _steps.Clear();
            _holderPaging.RemoveAllChildren();
        }

        /// <summary>
        /// Steps are numbered from 1. Every indicator is reset first, so an out-of-range number
        /// leaves none active. With three indicators, SetStep(2) activates index 1, while
        /// SetStep(0) or SetStep(4) only resets them.
        /// </summary>
        public void SetStep(int stepNumber)
        {
            _steps.ForEach(p => p.PadingStates_Default());

            var stepIndex = stepNumber - 1;

            if (stepIndex < 0 || stepIndex >= _steps.Count) return;

            _steps[stepIndex].PadingStates_Active();
        }


        protected override void OnDeinitialize()
        {
            ClearSteps();
            base.OnDeinitialize();
        }

        public void ContentStates_Show()
        {
            _contentStates.StateMachine.SendEvent("show");
        }

        public void ContentStates_Hide()
        {
            _contentStates.StateMachine.SendEvent("hide");
        }

        public void NextBtn_Up()
        {
            _nextBtn.StateMachine.SendEvent("up");
        }

        public void NextBtn_Dis()
        {
            _nextBtn.StateMachine.SendEvent("dis");
        }

        protected override void InitializeComponents()
        {
            // The other nodes are searched under contentStates, so it must be found first.
            _contentStates = _sceneObject.FindById<ControlNode>("contentStates");
            _holderCharacter = _contentStates.FindById<RenderStatesNode>("holderCharacter");
            _chapterText = _contentStates.FindById<MultilineBitmapTextNode>("chapterText");
            _nextBtn = _contentStates.FindById<ButtonNode>("nextBtn");
            _holderPaging = _contentStates.FindById<LinearLayoutGroupNode>("holderPaging");

            base.InitializeComponents();
        }
    }
}
