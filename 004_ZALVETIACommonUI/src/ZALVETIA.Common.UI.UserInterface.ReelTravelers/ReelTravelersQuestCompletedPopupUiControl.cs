/*
 * Drives the quest-completed popup. It exposes holders for the background, logo, title, header,
 * call-to-action, coin animation and prize line so callers can fill them, and it turns input and
 * animation signals into events. Taps on the OK button and on the fullscreen button both raise
 * CollectButtonClicked, and the popup does not close itself. An event filter on the popup node
 * raises AppearanceAnimationFinished when the node emits showHasFinished, which lets callers wait
 * for the show animation.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.ReelTravelers
{
    [SceneResource("ReelTravelers/QuestCompletedPopup/scene.object")]
    public class ReelTravelersQuestCompletedPopupUiControl : PopupV3Layout<Unit>
    {
        public event Action CollectButtonClicked;
        public event Action AppearanceAnimationFinished;

        public ContainerNode BackgroundHolder => _bgHolder;
        public ContainerNode LogoHolder => _logoHolder;
        /// <summary>
        /// ButtonHolder is the ctaHolder node inside the OK button, a ColorCorrectionNode exposed
        /// as a ContainerNode.
        /// </summary>
        public ContainerNode ButtonHolder => _ctaHolder;
        public ContainerNode TitleHolder => _titleHolder;
        public ContainerNode HeaderHolder => _headerHolder;
        public ContainerNode CoinsAnimationHolder => _coinsAnimationHolder;
        public LinearLayoutGroupNode PrizeLineHolder => _prizeLine;

        protected ControlNode _popup;
        protected ContainerNode _bgHolder;
        protected ContainerNode _logoHolder;
        protected ButtonNode _fullscreenBtn;
        protected ButtonNode _okBtn;
        protected MultilineBitmapTextNode _text;
        protected ContainerNode _headerHolder;
        protected ContainerNode _titleHolder;
        protected LinearLayoutGroupNode _prizeLine;
        protected ControlNode _coinsAnimationHolder;
        protected ColorCorrectionNode _ctaHolder;

        public ReelTravelersQuestCompletedPopupUiControl(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Both handlers raise the same event, so subscribers cannot tell which button was
            // tapped.
            _okBtn.Clicked += () => CollectButtonClicked?.Invoke();
            _fullscreenBtn.Clicked += () => CollectButtonClicked?.Invoke();
            
            // Matches events named showHasFinished on the popup node and forwards them as
            // AppearanceAnimationFinished. With no subscriber, the callback does nothing.
            _popup.EventFilters.Add(new EventFilterByEventName("showHasFinished", () => AppearanceAnimationFinished?.Invoke()));
        }

        public void Popup_Show() => _popup.StateMachine.SendEvent(States.Show);
        public void Popup_Hide() => _popup.StateMachine.SendEvent(States.Hide);

        public void FullscreenBtn_Up() => _fullscreenBtn.StateMachine.SendEvent(States.Up);
        public void OkBtn_Up() => _okBtn.StateMachine.SendEvent(States.Up);

        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _bgHolder = _popup.FindById<ContainerNode>("bgHolder");
            _logoHolder = _popup.FindById<ContainerNode>("logoHolder");
            _fullscreenBtn = _popup.FindById<ButtonNode>("fullscreenBtn");
            _okBtn = _popup.FindById<ButtonNode>("OkBtn");
            _text = _popup.FindById<MultilineBitmapTextNode>("text");
            _headerHolder = _popup.FindById<ContainerNode>("headerHolder");
            _titleHolder = _popup.FindById<ContainerNode>("titleHolder");
            _prizeLine = _popup.FindById<LinearLayoutGroupNode>("prizeLine");
            _coinsAnimationHolder = _popup.FindById<ControlNode>("coinsAnimationHolder");
            // Searched under _okBtn rather than _popup, so _okBtn has to be assigned before this
            // line.
            _ctaHolder = _okBtn.FindById<ColorCorrectionNode>("ctaHolder");

            base.InitializeComponents();
        }

        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
        }
    }
}
