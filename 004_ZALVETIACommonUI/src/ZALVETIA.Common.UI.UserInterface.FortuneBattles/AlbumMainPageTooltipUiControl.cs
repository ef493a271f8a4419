/*
 * Drives an album progress tooltip through the event states of its progressTooltipStates node.
 * InitializeComponents looks up that node, the two buttons under it and a sprite under
 * fortuneInfoBtn. Show and Hide send the show and hide events, and the other helpers send init, or
 * the up event to a button.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.FortuneBattles
{
    [DynamicSceneResource("{RomanRiddle}/Album/progressTooltip.object")]
    public class AlbumMainPageTooltipUiControl : UiControl
    {
        #region Fields

        protected ControlNode _progressTooltipStates;
        protected ButtonNode _fakeBtn;
        protected ButtonNode _fortuneInfoBtn;
        protected SpriteNode _movieClip266;

        #endregion

        #region Constructors

        public AlbumMainPageTooltipUiControl(AbstractNode rootNode) : base(rootNode)
        {

        }

        #endregion

        #region Methods

        /// <summary>
        /// Same as ProgressTooltipStates_Show. It throws NullReferenceException if called before
        /// InitializeComponents has assigned _progressTooltipStates.
        /// </summary>
        public void Show()
        {
            ProgressTooltipStates_Show();
        }

        public void Hide()
        {
            ProgressTooltipStates_Hide();
        }
        public void ProgressTooltipStates_Init() { _progressTooltipStates.StateMachine.SendEvent(States.Init); }
        public void ProgressTooltipStates_Show() { _progressTooltipStates.StateMachine.SendEvent(States.Show); }
        public void ProgressTooltipStates_Hide() { _progressTooltipStates.StateMachine.SendEvent(States.Hide); }
        public void FakeBtn_Up() { _fakeBtn.StateMachine.SendEvent(States.Up); }
        public void FortuneInfoBtn_Up() { _fortuneInfoBtn.StateMachine.SendEvent(States.Up); }

        #endregion

        public static class States
        {
            public const string Init = "init";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
        }
        /// <summary>
        /// Order matters because each button is searched under _progressTooltipStates and the
        /// sprite under _fortuneInfoBtn.
        /// </summary>
        protected override void InitializeComponents()
        {
            _progressTooltipStates = _sceneObject.FindById<ControlNode>("progressTooltipStates");
            _fakeBtn = _progressTooltipStates.FindById<ButtonNode>("fakeBtn");
            _fortuneInfoBtn = _progressTooltipStates.FindById<ButtonNode>("fortuneInfoBtn");
            _movieClip266 = _fortuneInfoBtn.FindById<SpriteNode>("MovieClip266");
            base.InitializeComponents();
        }
    }
}
