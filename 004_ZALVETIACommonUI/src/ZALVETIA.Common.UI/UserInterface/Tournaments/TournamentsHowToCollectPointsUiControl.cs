/*
 * Wraps the how-to popup scene so tournament code can fill it and drive its animations.
 * InitializeComponents binds every named node by searching each child under its already-found
 * parent, and OnInitialize relies on those fields: it forwards the button click to ClaimBtnClicked
 * and moves the trigger layout group into a new scroll area tied to the scroll bar. Callers place
 * content through the holder properties and start the popup with ShowIntroAnimation. Once they
 * know how many triggers were added, they call SetTriggerScrollState, which either reveals and
 * sizes the scroll bar or resets it. Each state method sends one fixed event name to one node's
 * state machine.
 */
using System;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Resources;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.Tournaments
{
    [SceneResource("Tournaments/Popup/howTo.object")]
    public class TournamentsHowToCollectPointsUiControl : UiControl, ITournamentsHowToScorePoints
    {
        #region states

        /// <summary>
        /// Names of the events the state machines accept; the states API below sends matching
        /// string literals rather than these constants, so editing a constant changes nothing that
        /// the methods send.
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

        #endregion

        /// <summary>
        /// Created in OnInitialize and used by UpdateScrollArea, so scroll sizing only works after
        /// initialization.
        /// </summary>
        private ScrollAreaNode _scrollArea;

        #region component nodes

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

        #endregion

        #region properties

        public ContainerNode FeatureIconHolder => _iconSPTHHolder;
        public ContainerNode TextField1ImageHolder => _text1Holder;
        public ContainerNode TextField2ImageHolder => _text2Holder;
        public ContainerNode ButtonGotItHHolder => _btnGotHHolder;
        public ContainerNode ButtonGotItPHolder => _btnGotPHolder;
        public ContainerNode ButtonGotItRHolder => _btnGotHolder;
        public LinearLayoutGroupNode TriggersHolder => _contentHowHolder;

        #endregion
        public event Action ClaimBtnClicked;
        public TournamentsHowToCollectPointsUiControl(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The event is read when the click happens, so handlers added after initialization
            // still run, and with no handler the click does nothing.
            _btn.Clicked += () => { ClaimBtnClicked?.Invoke(); };
            
            // Starts with an empty size; UpdateScrollArea sets the real scroll range once the
            // trigger count is known.
            _scrollArea = new ScrollAreaNode(Game, Size.Empty);

            // The cast assumes the holder's parent is a container node. Clearing that parent
            // removes the holder and any siblings; the holder then goes inside the scroll area,
            // and the scroll area takes its old place.
            var parent = (ContainerNode) _contentHowHolder.Parent;
            
            parent.RemoveAllChildren();
            _scrollArea.AddContent(_contentHowHolder);
            _scrollArea.VerticalBar = _scrollBar;
            
            parent.AddChild(_scrollArea);
        }

        /// <summary>
        /// Sets the scroll range to only the part of the layout that does not fit. For a layout
        /// needing 500 units of height inside a 300-unit holder, the ContentSize height becomes
        /// 200; a layout needing 250 gives 0 and nothing scrolls. Touch input is limited to a
        /// rectangle the size of the holder, placed at the origin.
        /// </summary>
        private void UpdateScrollArea()
        {
            var elementInfo = _contentHowHolder.AbstractLayoutGroup.GetElementInfo();
            var heightLayout = elementInfo.Height.MinimumSize;
            var heightRest = heightLayout > _contentHowHolder.BoundingRect.Height ? heightLayout - _contentHowHolder.BoundingRect.Height : 0;

            _scrollArea.ContentSize = new Size(0, heightRest);

            _scrollArea.TouchableArea = new Rectangle(_contentHowHolder.BoundingRect.Size());
        }

        #region API methods

        public void ShowIntroAnimation()
        {
            Content_Show();
            BtnStates_ShowBtn();
        }
        
        /// <summary>
        /// Four or more triggers show the scroll bar and recompute the scroll range. Three, fewer,
        /// zero or a negative count only send the init event and leave the scroll area as it was.
        /// </summary>
        public void SetTriggerScrollState(int triggersCount)
        {
            if (triggersCount > 3) // 3 is the max number of triggers that can be displayed within layout's rectangle
            {
                ScrollBarMachine_ShowScrollBar();
                UpdateScrollArea();
            }
            else
            {
                ScrollBarMachine_Init();
            }
        }
        #endregion

        #region states API

        public void Content_Show() => _content.StateMachine.SendEvent("show");
        public void Content_Hide() => _content.StateMachine.SendEvent("hide");
        public void BtnStates_Default() => _btnStates.StateMachine.SendEvent("default");
        public void BtnStates_ShowBtn() => _btnStates.StateMachine.SendEvent("showBtn");
        public void BtnStates_Hide() => _btnStates.StateMachine.SendEvent("hide");
        public void Btn_Up() => _btn.StateMachine.SendEvent("up");
        public void ScrollBarMachine_Init() => _scrollBarMachine.StateMachine.SendEvent("init");
        public void ScrollBarMachine_ShowScrollBar() => _scrollBarMachine.StateMachine.SendEvent("showScrollBar");
        public void ScrollBtnStates_Up() => _scrollBtnStates.StateMachine.SendEvent("up");
        public void ScrollBtnStates_Down() => _scrollBtnStates.StateMachine.SendEvent("down");
        public void SoundStates_Stop() => _soundStates.StateMachine.SendEvent("stop");
        public void SoundStates_Start() => _soundStates.StateMachine.SendEvent("start");

        #endregion

        /// <summary>
        /// Each lookup searches under a node found earlier, so order matters: moving a line above
        /// the one that finds its parent would search a null field. Base initialization runs after
        /// all fields are set.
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
