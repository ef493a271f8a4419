/*
 * Drives a multi-page walkthrough overlay by sending named events to the state machines of its
 * scene nodes. InitializeComponents finds every node by id, searching for each child inside a
 * parent found on an earlier line, and then calls the base. The five Show…WalkthroughPageAsync
 * methods post events and return tasks for the caller to await. The other public helpers each send
 * one event synchronously and return without waiting. Two machines carry the pages: _contentStates
 * under the content holder and _statesCapsule inside the top panel, and the fourth and fifth pages
 * drive both at once. SetReward writes the formatted reward into a text node inside the capsule.
 */
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Walkthrough;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Fsm.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.RomanRiddle.Walkthrough
{
    [DynamicSceneResource("{RomanRiddle}/Walkthrough/walkthrough.object")]
    public class RomanRiddleWalkthroughScreen : LayoutUiControl, IAlbumWalkthroughScreen
    {
        /// <summary>
        /// Event names sent to the node state machines. One table serves every node, so Init goes
        /// to both _contentStates and _statesCapsule, and Up goes to five different buttons.
        /// </summary>
        public static class States
        {
            public const string Init = "init";
            public const string PotAppear = "potAppear";
            public const string PotAppearStatic = "potAppearStatic";
            public const string PotDisappear = "potDisappear";
            public const string GodAppear = "godAppear";
            public const string GodAppearStatic = "godAppearStatic";
            public const string GodDisappear = "godDisappear";
            public const string FortunaAppear = "fortunaAppear";
            public const string FortunaAppearStatic = "fortunaAppearStatic";
            public const string FortunaDisappear = "fortunaDisappear";
            public const string Fortuna2Appear = "fortuna2Appear";
            public const string Fortuna2AppearStatic = "fortuna2AppearStatic";
            public const string Fortuna2Disappear = "fortuna2Disappear";
            public const string Up = "up";
            public const string Appear = "appear";
            public const string AppearStatic = "appearStatic";
            public const string Next = "next";
            public const string NextStatic = "nextStatic";
            public const string Disappear = "disappear";
        }

        protected WidgetNode _fakeBtn;
        protected BoundsLayoutElementNode _contentHolder;
        protected BoundsLayoutElementNode _topHolder;
        /// <summary>
        /// _contentStates owns the state machine that most page methods post to, and _collectBtn,
        /// _nextBtn1 and _nextBtn are found beneath it.
        /// </summary>
        protected ControlNode _contentStates;
        protected ProjectionSizeNode _topPanel;
        protected ButtonNode _collectBtn;
        /// <summary>
        /// _nextBtn1 and _statesCapsulenextBtn1 both come from the id nextBtn1, looked up under
        /// different parents: this one is a RenderStatesNode under _contentStates, the other is a
        /// ButtonNode under _statesCapsule.
        /// </summary>
        protected RenderStatesNode _nextBtn1;
        protected ButtonNode _nextBtn;
        protected ControlNode _statesCapsule;
        protected BitmapTextNode _rewardTxt;
        protected ButtonNode _gotItBtn;
        protected ButtonNode _statesCapsulenextBtn1;
        protected ButtonNode _nextBtn2;

        public RomanRiddleWalkthroughScreen(ContainerNode node) : base(node)
        {

        }

        /// <summary>
        /// Base initialization runs first. The touch setting then reads _fakeBtn, so that field
        /// must already be assigned by InitializeComponents when this runs.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _fakeBtn.AcceptAllTouchEvent();
        }

        /// <summary>
        /// The long is formatted by the ToCommaSeparatedString extension and written into
        /// _rewardTxt, which sits inside _statesCapsule rather than _contentStates.
        /// </summary>
        public void SetReward(long reward)
        {
            _rewardTxt.TextRenderer.Text = reward.ToCommaSeparatedString();
        }

        /// <summary>
        /// Each page method returns the task from PostStateMachineEventAsync without awaiting it,
        /// so the caller decides when to wait and cancels through the token. Page one posts
        /// PotAppear to _contentStates.
        /// </summary>
        public Task ShowFirstWalkthroughPageAsync(CancellationToken token)
        {
            return _contentStates.PostStateMachineEventAsync(States.PotAppear, token);
        }

        public Task ShowSecondWalkthroughPageAsync(CancellationToken token)
        {
            return _contentStates.PostStateMachineEventAsync(States.GodAppear, token);
        }

        /// <summary>
        /// The third page posts GodDisappear, not a Fortuna appear event, to _contentStates.
        /// </summary>
        public Task ShowThirdWalkthroughPageAsync(CancellationToken token)
        {
            return _contentStates.PostStateMachineEventAsync(States.GodDisappear, token);
        }

        /// <summary>
        /// Posts FortunaDisappear to _contentStates and Next to _statesCapsule together, giving
        /// both the same token. Task.WhenAll finishes only when both posts finish, and it faults or
        /// cancels if either one does.
        /// </summary>
        public Task ShowFourthWalkthroughPageAsync(CancellationToken token)
        {
            return Task.WhenAll(_contentStates.PostStateMachineEventAsync(States.FortunaDisappear, token), _statesCapsule.PostStateMachineEventAsync(States.Next, token));
        }

        /// <summary>
        /// Same pattern as the fourth page: Fortuna2Disappear on _contentStates and Disappear on
        /// _statesCapsule run together and are joined by Task.WhenAll.
        /// </summary>
        public Task ShowFifthWalkthroughPageAsync(CancellationToken token)
        {
            return Task.WhenAll(_contentStates.PostStateMachineEventAsync(States.Fortuna2Disappear, token), _statesCapsule.PostStateMachineEventAsync(States.Disappear, token));
        }

        /// <summary>
        /// The synchronous helpers from here on send one event each through StateMachine.SendEvent
        /// and return at once. The page methods above, by contrast, hand back a task.
        /// </summary>
        public void ContentStates_Init()
        {
            _contentStates.StateMachine.SendEvent(States.Init);
        }

        public void ContentStates_PotAppear()
        {
            _contentStates.StateMachine.SendEvent(States.PotAppear);
        }

        public void ContentStates_PotAppearStatic()
        {
            _contentStates.StateMachine.SendEvent(States.PotAppearStatic);
        }

        public void ContentStates_PotDisappear()
        {
            _contentStates.StateMachine.SendEvent(States.PotDisappear);
        }

        public void ContentStates_GodAppear()
        {
            _contentStates.StateMachine.SendEvent(States.GodAppear);
        }

        public void ContentStates_GodAppearStatic()
        {
            _contentStates.StateMachine.SendEvent(States.GodAppearStatic);
        }

        public void ContentStates_GodDisappear()
        {
            _contentStates.StateMachine.SendEvent(States.GodDisappear);
        }

        public void ContentStates_FortunaAppear()
        {
            _contentStates.StateMachine.SendEvent(States.FortunaAppear);
        }

        public void ContentStates_FortunaAppearStatic()
        {
            _contentStates.StateMachine.SendEvent(States.FortunaAppearStatic);
        }

        public void ContentStates_FortunaDisappear()
        {
            _contentStates.StateMachine.SendEvent(States.FortunaDisappear);
        }

        public void ContentStates_Fortuna2Appear()
        {
            _contentStates.StateMachine.SendEvent(States.Fortuna2Appear);
        }

        public void ContentStates_Fortuna2AppearStatic()
        {
            _contentStates.StateMachine.SendEvent(States.Fortuna2AppearStatic);
        }

        public void ContentStates_Fortuna2Disappear()
        {
            _contentStates.StateMachine.SendEvent(States.Fortuna2Disappear);
        }

        /// <summary>
        /// The button helpers send Up to each button's own state machine, not to _contentStates or
        /// _statesCapsule.
        /// </summary>
        public void CollectBtn_Up()
        {
            _collectBtn.StateMachine.SendEvent(States.Up);
        }

        public void NextBtn_Up()
        {
            _nextBtn.StateMachine.SendEvent(States.Up);
        }

        public void StatesCapsule_Init()
        {
            _statesCapsule.StateMachine.SendEvent(States.Init);
        }

        public void StatesCapsule_Appear()
        {
            _statesCapsule.StateMachine.SendEvent(States.Appear);
        }

        public void StatesCapsule_AppearStatic()
        {
            _statesCapsule.StateMachine.SendEvent(States.AppearStatic);
        }

        public void StatesCapsule_Next()
        {
            _statesCapsule.StateMachine.SendEvent(States.Next);
        }

        public void StatesCapsule_NextStatic()
        {
            _statesCapsule.StateMachine.SendEvent(States.NextStatic);
        }

        public void StatesCapsule_Disappear()
        {
            _statesCapsule.StateMachine.SendEvent(States.Disappear);
        }

        public void GotItBtn_Up()
        {
            _gotItBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Targets the ButtonNode with id nextBtn1 under _statesCapsule, not the RenderStatesNode
        /// held in _nextBtn1.
        /// </summary>
        public void StatesCapsulenextBtn1_Up()
        {
            _statesCapsulenextBtn1.StateMachine.SendEvent(States.Up);
        }

        public void NextBtn2_Up()
        {
            _nextBtn2.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Lookup order matters because each search runs inside a node assigned on an earlier line.
        /// _contentStates must be set before _collectBtn and its siblings are searched for, and
        /// _statesCapsule must be reached through _topPanel before _rewardTxt and the capsule
        /// buttons. The base call comes last, after every field has been set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _fakeBtn = _sceneObject.FindById<WidgetNode>("fakeBtn");
            _contentHolder = _sceneObject.FindById<BoundsLayoutElementNode>("contentHolder");
            _topHolder = _sceneObject.FindById<BoundsLayoutElementNode>("topHolder");
            _contentStates = _contentHolder.FindById<ControlNode>("contentStates");
            _topPanel = _topHolder.FindById<ProjectionSizeNode>("topPanel");
            _collectBtn = _contentStates.FindById<ButtonNode>("collectBtn");
            _nextBtn1 = _contentStates.FindById<RenderStatesNode>("nextBtn1");
            _nextBtn = _contentStates.FindById<ButtonNode>("nextBtn");
            _statesCapsule = _topPanel.FindById<ControlNode>("statesCapsule");
            _rewardTxt = _statesCapsule.FindById<BitmapTextNode>("rewardTxt");
            _gotItBtn = _statesCapsule.FindById<ButtonNode>("gotItBtn");
            _statesCapsulenextBtn1 = _statesCapsule.FindById<ButtonNode>("nextBtn1");
            _nextBtn2 = _statesCapsule.FindById<ButtonNode>("nextBtn2");

            base.InitializeComponents();
        }
    }
}
