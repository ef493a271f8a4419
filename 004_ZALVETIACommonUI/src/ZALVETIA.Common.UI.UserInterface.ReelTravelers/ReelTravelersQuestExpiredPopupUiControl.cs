/*
 * Drives the quest-expired popup. It resolves the popup's nodes by id, exposes the background,
 * side element, timer, text background, logo and call-to-action holders for callers to fill, and
 * closes when the OK button is tapped. Its result type is Unit, so closing returns no choice.
 * Popup_Show, Popup_Hide, OkBtn_Up and CloseBtn_Up send the event names in States.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.ReelTravelers
{
    [SceneResource("ReelTravelers/QuestExpiredPopup/scene.object")]
    public class ReelTravelersQuestExpiredPopupUiControl : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Several of these properties wrap RenderStatesNode fields and expose them as
        /// ContainerNode, so callers see only the container side.
        /// </summary>
        public ContainerNode LogoHolder => _logoHolder;
        public ContainerNode BgHolder => _bgHolder;
        public ContainerNode LeftElementHolder => _leftElementHolder;
        public ContainerNode TimerBgHolder => _timerBgHolder;
        public ContainerNode RightElementHolder => _rightElementHolder;
        public ContainerNode CtaHolder => _ctaHolder;
        public ContainerNode TextBgHolder => _textBgHolder;

        protected ControlNode _popup;
        protected RenderStatesNode _bgHolder;
        protected RenderStatesNode _leftElementHolder;
        protected RenderStatesNode _textBgHolder;
        protected ButtonNode _okBtn;
        protected MultilineBitmapTextNode _text2;
        protected BitmapTextNode _text1;
        protected ContainerNode _logoHolder;
        protected ContainerNode _timerBgHolder;
        protected ButtonNode _closeBtn;
        protected RenderStatesNode _rightElementHolder;
        protected ContainerNode _ctaHolder;

        public ReelTravelersQuestExpiredPopupUiControl(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Only the OK button is subscribed in this class, and its tap closes the popup through
            // the inherited Close.
            _okBtn.Clicked += Close;
        }

        public void Popup_Show() => _popup.StateMachine.SendEvent(States.Show);
        public void Popup_Hide() => _popup.StateMachine.SendEvent(States.Hide);
        
        public void OkBtn_Up() => _okBtn.StateMachine.SendEvent(States.Up);
        public void CloseBtn_Up() => _closeBtn.StateMachine.SendEvent(States.Up);

        protected override void InitializeComponents()
        {
            // _popup is found first because every lookup except ctaHolder searches beneath it.
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _bgHolder = _popup.FindById<RenderStatesNode>("bgHolder");
            _leftElementHolder = _popup.FindById<RenderStatesNode>("leftElementHolder");
            _textBgHolder = _popup.FindById<RenderStatesNode>("textBgHolder");
            _okBtn = _popup.FindById<ButtonNode>("OkBtn");
            _text2 = _popup.FindById<MultilineBitmapTextNode>("text2");
            _text1 = _popup.FindById<BitmapTextNode>("text1");
            _logoHolder = _popup.FindById<ContainerNode>("logoHolder");
            _timerBgHolder = _popup.FindById<ContainerNode>("timerBgHolder");
            _closeBtn = _popup.FindById<ButtonNode>("CloseBtn");
            _rightElementHolder = _popup.FindById<RenderStatesNode>("rightElementHolder");
            // ctaHolder sits inside the OK button, so this lookup relies on _okBtn being found a
            // few lines earlier.
            _ctaHolder = _okBtn.FindById<ContainerNode>("ctaHolder");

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
