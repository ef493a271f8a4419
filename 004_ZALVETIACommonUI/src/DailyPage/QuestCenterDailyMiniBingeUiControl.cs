/*
 * Exposes the daily page's mini binge bar as one-line methods, each sending one named event to one
 * of its state machine nodes. The scene object comes from the SceneResource attribute, and
 * InitializeComponents resolves the nodes by id, each beneath the node that contains it, before
 * the base initialization runs. Events go through StateMachine.SendEvent synchronously and nothing
 * here waits for a transition to finish, so callers that need a sequence must order the calls
 * themselves. The node fields are protected so subclasses can drive the bar directly.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Tickables.Animations;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.DailyPage
{
    /// <summary>
    /// Scene object this control loads; every id looked up in InitializeComponents has to exist in
    /// it.
    /// </summary>
    [SceneResource("QuestCenter/DailyPage/miniBingeBar.object")]
    public class QuestCenterDailyMiniBingeUiControl : UiControl
    {
        /// <summary>
        /// Parent of the progress bar, button, logo and prize nodes, so it has to be resolved
        /// first.
        /// </summary>
        protected ControlNode _progressStates;
        /// <summary>
        /// Parent of the fill states, green flare and points value nodes.
        /// </summary>
        protected ProgressBarNode _progressBar;
        protected ButtonNode _miniBingeBtn;
        protected ControlNode _bingeLogoStates;
        protected ControlNode _prizeStates;
        protected ControlNode _progressFillStates;
        protected ControlNode _greenFlare;
        protected BitmapTextNode _pointsValue;
        protected ContainerNode _groupIconsHolder;

        /// <summary>
        /// Event names used by the state changers; the groups belong, in order, to the progress,
        /// fill, flare, button, logo and prize state machines.
        /// </summary>
        public static class States
        {
            public const string Hide = "hide";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";

            public const string ProStatic = "proStatic";
            public const string ProIntro = "proIntro";

            public const string None = "none";
            public const string Animated = "animated";

            public const string Up = "up";
            public const string HideBtn = "hideBtn";

            public const string Logo = "logo";
            public const string LogoAnim = "logoAnim";
            public const string LogoMiniBinge = "logoMiniBinge";

            public const string Box = "box";
            public const string BoxAnim = "boxAnim";

            public const string Prime = "prime";
            public const string Basic = "basic";
        }

        public QuestCenterDailyMiniBingeUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
        #region state changers
        /// <summary>
        /// Each method sends one constant to one node's state machine, named as node then event, so
        /// adding a state needs both a constant in States and a matching method.
        /// </summary>
        public void ProgressStates_Hide()
        {
            _progressStates.StateMachine.SendEvent(States.Hide);
        }

        public void ProgressStates_Intro()
        {
            _progressStates.StateMachine.SendEvent(States.Intro);
        }

        public void ProgressStates_Static()
        {
            _progressStates.StateMachine.SendEvent(States.Static);
        }

        public void ProgressStates_Outro()
        {
            _progressStates.StateMachine.SendEvent(States.Outro);
        }

        public void ProgressFillStates_ProStatic()
        {
            _progressFillStates.StateMachine.SendEvent(States.ProStatic);
        }

        public void ProgressFillStates_ProIntro()
        {
            _progressFillStates.StateMachine.SendEvent(States.ProIntro);
        }

        public void GreenFlare_None()
        {
            _greenFlare.StateMachine.SendEvent(States.None);
        }

        public void GreenFlare_Animated()
        {
            _greenFlare.StateMachine.SendEvent(States.Animated);
        }

        /// <summary>
        /// The button has its own state machine; "up" and "hideBtn" are sent to it instead of
        /// changing its visibility directly.
        /// </summary>
        public void MiniBingeBtn_Up()
        {
            _miniBingeBtn.StateMachine.SendEvent(States.Up);
        }

        public void MiniBingeBtn_HideBtn()
        {
            _miniBingeBtn.StateMachine.SendEvent(States.HideBtn);
        }

        public void BingeLogoStates_Logo()
        {
            _bingeLogoStates.StateMachine.SendEvent(States.Logo);
        }

        public void BingeLogoStates_LogoAnim()
        {
            _bingeLogoStates.StateMachine.SendEvent(States.LogoAnim);
        }

        public void BingeLogoStates_LogoMiniBinge()
        {
            _bingeLogoStates.StateMachine.SendEvent(States.LogoMiniBinge);
        }

        public void PrizeStates_Box()
        {
            _prizeStates.StateMachine.SendEvent(States.Box);
        }

        public void PrizeStates_BoxAnim()
        {
            _prizeStates.StateMachine.SendEvent(States.BoxAnim);
        }

        /// <summary>
        /// Prime and Basic choose the prize variant on the same prize state machine that also plays
        /// Box and BoxAnim.
        /// </summary>
        public void PrizeStates_Prime()
        {
            _prizeStates.StateMachine.SendEvent(States.Prime);
        }

        public void PrizeStates_Basic()
        {
            _prizeStates.StateMachine.SendEvent(States.Basic);
        }

        #endregion

        /// <summary>
        /// The lookups follow the scene nesting: button, logo, prize and bar under progressStates;
        /// fill states, flare and points under progressBar; the icon holder under prizeStates. Each
        /// parent must be found before its children.
        /// </summary>
        protected override void InitializeComponents()
        {
            _progressStates = _sceneObject.FindById<ControlNode>("progressStates");
            _progressBar = _progressStates.FindById<ProgressBarNode>("progressBar");
            _miniBingeBtn = _progressStates.FindById<ButtonNode>("miniBingeBtn");
            _bingeLogoStates = _progressStates.FindById<ControlNode>("bingeLogoStates");
            _prizeStates = _progressStates.FindById<ControlNode>("prizeStates");
            _progressFillStates = _progressBar.FindById<ControlNode>("progressFillStates");
            _greenFlare = _progressBar.FindById<ControlNode>("greenFlare");
            _pointsValue = _progressBar.FindById<BitmapTextNode>("pointsValue");
            _groupIconsHolder = _prizeStates.FindById<ContainerNode>("groupIconsHolder");

            // Called last, once every node field has been resolved.
            base.InitializeComponents();
        }
    }
}
