/*
 * Wraps the how-to tutorial page scene. InitializeComponents finds named nodes by searching down
 * from the content node. OnInitialize then moves the trigger list into a scroll area driven by the
 * scene's scroll bar. SetTriggerScrollState picks the scroll bar state from the trigger count and
 * sizes the scroll range from the list layout. Holder properties expose containers that callers
 * fill with images and trigger rows. The rest of the methods send string events to state machines
 * on scene nodes.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Layouts.Elements;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;
using Monosyne;

namespace ZALVETIA.Common.UI.UserInterface.Tournaments.WelcomeScreen
{
    /// <summary>
    /// Binds the control to its scene resource; every id passed to FindById in InitializeComponents
    /// must exist in that object.
    /// </summary>
    [SceneResource("Tournaments/Popup/howTo.object")]
    public class TournamentsTutorialHowToUiControl : TournamentsWelcomeScreenPageItem, ITournamentsHowToScorePoints
    {
        /// <summary>
        /// Event names sent to node state machines; each string has to match an event defined in
        /// the scene resource, or the transition does not happen.
        /// </summary>
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Default = "default";
            public const string ShowBtn = "showBtn";
            public const string Up = "up";
            public const string Init = "init";
            public const string ShowScrollBar = "showScrollBar";
            public const string Down = "down";
            public const string Stop = "stop";
            public const string Start = "start";
        }

        /// <summary>
        /// Holder properties hand out inner containers so the page factory can attach externally
        /// loaded images without reaching into private nodes.
        /// </summary>
        public ContainerNode FeatureIconHolder => _iconSPTHHolder;

        public ContainerNode TextField1ImageHolder => _text1Holder;

        public ContainerNode TextField2ImageHolder => _text2Holder;

        public ContainerNode ButtonGotItHHolder => _btnGotHHolder;

        public ContainerNode ButtonGotItPHolder => _btnGotPHolder;

        /// <summary>
        /// Resolved from the "btnGotHolder" node, which the factory fills with its R button image.
        /// </summary>
        public ContainerNode ButtonGotItRHolder => _btnGotHolder;

        /// <summary>
        /// The vertical list that receives one trigger row per entry; OnInitialize re-parents it
        /// into the scroll area.
        /// </summary>
        public LinearLayoutGroupNode TriggersHolder => _contentHowHolder;

        /// <summary>
        /// Created in OnInitialize rather than found in the scene; it wraps the trigger list and
        /// owns its scrolling.
        /// </summary>
        private ScrollAreaNode _scrollArea;
        protected ControlNode _content;
        protected ControlNode _btnStates;
        protected RenderStatesNode _contentHow;
        protected RenderStatesNode _text2;
        protected RenderStatesNode _icon;
        protected RenderStatesNode _text1;
        protected ButtonNode _btn;
        protected LinearLayoutGroupNode _contentHowHolder;
        protected ControlNode _scrollBarMachine;
        protected ContainerNode _text2Holder;
        protected ContainerNode _iconSPTHHolder;
        protected ContainerNode _text1Holder;
        protected ContainerNode _btnGotHolder;
        protected ContainerNode _btnGotHHolder;
        protected ContainerNode _btnGotPHolder;
        protected ContainerNode _scrollBarVertical;
        protected ControlNode _scrollBtnStates;
        protected ControlNode _soundStates;
        protected ColorCorrectionNode _scrollBarContainer;
        protected SpriteNode _scrollBarPanelBg;
        protected SpriteScrollBarNode _scrollBar;

        public TournamentsTutorialHowToUiControl(ContainerNode node) : base(node)
        {

        }

        /// <summary>
        /// Depends on _contentHowHolder and _scrollBar being set already, because it reads them
        /// straight away.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _scrollArea = new ScrollAreaNode(Game, Size.Empty, 0);
            // Clearing the original parent removes the list from it, so the list can sit inside
            // the scroll area instead. The scroll area then takes the list's old place in the
            // tree.
            var contentParent = (ContainerNode)_contentHowHolder.Parent;
            contentParent.RemoveAllChildren();
            _scrollArea.AddContent(_contentHowHolder);
            _scrollArea.VerticalBar = _scrollBar;
            contentParent.AddChild(_scrollArea);
        }

        /// <summary>
        /// Sets the scroll range to the part of the list taller than its visible box. For example,
        /// a layout minimum height of 600 and a bounding height of 400 give a content height of
        /// 200. A minimum of 300 gives 0, so there is nothing to scroll. The width stays 0, so only
        /// vertical scrolling is sized. The touch area matches the list's visible size.
        /// </summary>
        private void UpdateScrollArea()
        {
            _contentHowHolder.AbstractLayoutGroup.GetElementInfo(out var info);
            var minSize = info.Height.MinimumSize > _contentHowHolder.BoundingRect.Height
                ? info.Height.MinimumSize - _contentHowHolder.BoundingRect.Height
                : 0;
            _scrollArea.ContentSize = new Size(0, minSize);
            _scrollArea.TouchableArea = new Rectangle(_contentHowHolder.BoundingRect.Size());
        }

        /// <summary>
        /// Returns the task from the posted state machine event so callers can await the show
        /// transition. The Content_Show method sends the same event through SendEvent and returns
        /// nothing.
        /// </summary>
        public override Task ShowAnimationAsync()
        {
            return _content.PostStateMachineEventAsync(States.Show);
        }

        public override Task HideAnimationAsync()
        {
            return _content.PostStateMachineEventAsync(States.Hide);
        }

        public void ShowIntroAnimation()
        {
            Content_Show();
        }

        /// <summary>
        /// Four or more triggers show the scroll bar and recompute the scroll range. Three or fewer
        /// reset the bar to its init state without touching the range. For example, 4 triggers
        /// scroll and 3 do not.
        /// </summary>
        public void SetTriggerScrollState(int triggersCount)
        {
            if (triggersCount > 3)
            {
                ScrollBarMachine_ShowScrollBar();
                UpdateScrollArea();
            }
            else
            {
                ScrollBarMachine_Init();
            }
        }

        public void Content_Show() => _content.StateMachine.SendEvent(States.Show);
        public void Content_Hide() => _content.StateMachine.SendEvent(States.Hide);
        public void BtnStates_Default() => _btnStates.StateMachine.SendEvent(States.Default);
        public void BtnStates_ShowBtn() => _btnStates.StateMachine.SendEvent(States.ShowBtn);
        public void BtnStates_Hide() => _btnStates.StateMachine.SendEvent(States.Hide);
         public void Btn_Up() => _btn.StateMachine.SendEvent(States.Up);
        public void ScrollBarMachine_Init() => _scrollBarMachine.StateMachine.SendEvent(States.Init);
        public void ScrollBarMachine_ShowScrollBar() => _scrollBarMachine.StateMachine.SendEvent(States.ShowScrollBar);
         public void ScrollBtnStates_Up() => _scrollBtnStates.StateMachine.SendEvent(States.Up);
        public void ScrollBtnStates_Down() => _scrollBtnStates.StateMachine.SendEvent(States.Down);
        public void SoundStates_Stop() => _soundStates.StateMachine.SendEvent(States.Stop);
        public void SoundStates_Start() => _soundStates.StateMachine.SendEvent(States.Start);

        /// <summary>
        /// The lookups run in order because each one searches inside a node found by an earlier
        /// one. Reordering them would search from a field that is still null. The base
        /// implementation runs last, after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _content = _sceneObject.FindById<ControlNode>("content");
            _btnStates = _content.FindById<ControlNode>("btnStates");
            _contentHow = _content.FindById<RenderStatesNode>("contentHow");
            _text2 = _content.FindById<RenderStatesNode>("text2");
            _icon = _content.FindById<RenderStatesNode>("icon");
            _text1 = _content.FindById<RenderStatesNode>("text1");
            _btn = _btnStates.FindById<ButtonNode>("btn");
            _contentHowHolder = _contentHow.FindById<LinearLayoutGroupNode>("contentHowHolder");
            _scrollBarMachine = _contentHow.FindById<ControlNode>("scrollBarMachine");
            _text2Holder = _text2.FindById<ContainerNode>("text2Holder");
            _iconSPTHHolder = _icon.FindById<ContainerNode>("iconSPTHHolder");
            _text1Holder = _text1.FindById<ContainerNode>("text1Holder");
            _btnGotHolder = _btn.FindById<ContainerNode>("btnGotHolder");
            _btnGotHHolder = _btn.FindById<ContainerNode>("btnGotHHolder");
            _btnGotPHolder = _btn.FindById<ContainerNode>("btnGotPHolder");
            _scrollBarVertical = _scrollBarMachine.FindById<ContainerNode>("ScrollBarVertical");
            _scrollBtnStates = _scrollBarVertical.FindById<ControlNode>("scrollBtnStates");
            _soundStates = _scrollBarVertical.FindById<ControlNode>("soundStates");
            _scrollBarContainer = _scrollBtnStates.FindById<ColorCorrectionNode>("ScrollBarContainer");
            _scrollBarPanelBg = _scrollBarContainer.FindById<SpriteNode>("scrollBarPanelBg");
            _scrollBar = _scrollBarContainer.FindById<SpriteScrollBarNode>("ScrollBar");
            base.InitializeComponents();
        }
    }
}
