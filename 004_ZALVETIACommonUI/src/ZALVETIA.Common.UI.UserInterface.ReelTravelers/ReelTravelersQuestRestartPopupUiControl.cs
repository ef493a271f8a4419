/*
 * Drives the quest-restart popup, whose result type is bool. A tap on the OK button closes it with
 * true as the popup's result. The class resolves the popup's nodes by id, exposes the background,
 * top and bottom element, text background, logo and call-to-action holders for callers to fill,
 * and sends the event names in States to the popup and buttons.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.ReelTravelers
{
    [SceneResource("ReelTravelers/QuestRestartPopup/scene.object")]
    public class ReelTravelersQuestRestartPopupUiControl : PopupV3Layout<bool>
    {
        public ContainerNode LogoHolder => _logoHolder;
        public ContainerNode BgHolder => _bgHolder;
        public ContainerNode BottomElementHolder => _bottomElementHolder;
        public ContainerNode TopElementHolder => _topElementHolder;
        /// <summary>
        /// CtaHolder is found inside the OK button. BgHolder and TextBgHolder wrap RenderStatesNode
        /// fields and expose them as ContainerNode.
        /// </summary>
        public ContainerNode CtaHolder => _ctaHolder;
        public ContainerNode TextBgHolder => _textBgHolder;

        protected ControlNode _popup;
        protected RenderStatesNode _bgHolder;
        protected ContainerNode _bottomElementHolder;
        protected ContainerNode _topElementHolder;
        protected RenderStatesNode _textBgHolder;
        protected ButtonNode _okBtn;
        protected MultilineBitmapTextNode _text1;
        protected BitmapTextNode _text3;
        protected BitmapTextNode _text2;
        protected ContainerNode _logoHolder;
        protected ButtonNode _closeBtn;
        protected ContainerNode _ctaHolder;

        public ReelTravelersQuestRestartPopupUiControl(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Closes with true; no handler in this class closes with false.
            _okBtn.Clicked += () => Close(true);
        }

        public void Popup_Show() => _popup.StateMachine.SendEvent(States.Show);
        public void Popup_Hide() => _popup.StateMachine.SendEvent(States.Hide);
        
        public void OkBtn_Up() => _okBtn.StateMachine.SendEvent(States.Up);
        public void CloseBtn_Up() => _closeBtn.StateMachine.SendEvent(States.Up);

        protected override void InitializeComponents()
        {
            // _popup is resolved first, and the ctaHolder lookup below also needs _okBtn, so the
            // order of these assignments matters.
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _bgHolder = _popup.FindById<RenderStatesNode>("bgHolder");
            _bottomElementHolder = _popup.FindById<ContainerNode>("bottomElementHolder");
            _topElementHolder = _popup.FindById<ContainerNode>("topElementHolder");
            _textBgHolder = _popup.FindById<RenderStatesNode>("textBgHolder");
            _okBtn = _popup.FindById<ButtonNode>("OkBtn");
            _text1 = _popup.FindById<MultilineBitmapTextNode>("text1");
            _text3 = _popup.FindById<BitmapTextNode>("text3");
            _text2 = _popup.FindById<BitmapTextNode>("text2");
            _logoHolder = _popup.FindById<ContainerNode>("logoHolder");
            _closeBtn = _popup.FindById<ButtonNode>("CloseBtn");
            _ctaHolder = _okBtn.FindById<ContainerNode>("ctaHolder");

            base.InitializeComponents();
        }

        /// <summary>
        /// Show and Hide go to the popup's state machine, and Up goes to the OK and close buttons.
        /// </summary>
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
        }
    }
}
