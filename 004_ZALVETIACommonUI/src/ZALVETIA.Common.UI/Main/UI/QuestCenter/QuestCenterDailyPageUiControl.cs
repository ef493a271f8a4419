/*
 * Wraps the daily quest page scene. It looks up the animated root and its card, mini bar and prime
 * button holders, exposes them to callers, and forwards named events to the root's state machine.
 * UpdateScrollArea moves the card row into a newly built scroll area placed under the row's
 * original parent, and RemoveScrollArea puts the row back, so each call rebuilds the scroll area
 * from scratch. The original parent is captured in OnInitialize, so that must run before any
 * scroll area is built.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.QuestCenter.DailyPage;
using Monosyne;
using Monosyne.Components;
using Monosyne.Layouts.Elements;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Layout;
using Monosyne.Ext;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using Monosyne.Fsm;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter {
    [SceneResource("QuestCenter/DailyPage/scene.object", AsyncStates.DoNotPreload)]
    public class QuestCenterDailyPageUiControl : UiControl, IQuestCenterPageUiControl {
        /// <summary>
        /// Parent of the card row as found at initialization; the row is returned here, and every
        /// new scroll area is added here.
        /// </summary>
        ContainerNode _scrollContentOwner;
        /// <summary>
        /// Current scroll area wrapping the card row, or null when none has been built or it was
        /// removed.
        /// </summary>
        ScrollAreaNode _scrollArea;
        protected ControlNode                 _animMainHolder;
        protected LinearLayoutGroupNode       _missionCardHolder;
        protected RenderStatesNode            _miniBingeBarHolder;
        protected RenderStatesNode            _primeContentHolder;

        public LinearLayoutGroupNode CardsPlaceholder => _missionCardHolder;
        public ContainerNode MiniBingeBarHolder => _miniBingeBarHolder;
        public ContainerNode GetPrimeBtnHolder => _primeContentHolder;

        /// <summary>
        /// Event names for the animMainHolder state machine; the AnimMainHolder_ methods send the
        /// same strings as literals.
        /// </summary>
        public static class States {
            public const string Default = "default";
            public const string ShowPage = "showPage";
            public const string StaticPage = "staticPage";
            public const string HidePage = "hidePage";
            public const string CongratsIntro = "congratsIntro";
            public const string Congrats = "congrats";
            public const string NewQuestIntro = "newQuestIntro";
            public const string NewQuest = "newQuest";
        }

        public QuestCenterDailyPageUiControl(AbstractNode rootNode) : base(rootNode) {
        }

        //Init logics
        protected override void OnInitialize() {
            base.OnInitialize();

            // Read before any reparenting: after UpdateScrollArea the row's parent is the scroll
            // area, so reading it later would give the wrong owner. Needs _missionCardHolder to be
            // set by InitializeComponents.
            _scrollContentOwner = _missionCardHolder.Parent as ContainerNode;
        }

        /// <summary>
        /// Rebuilds the horizontal scroll area around the card row and scrolls so the view's right
        /// edge sits at scrollPercentage of the row's minimum width. With addPaddingToRight, the
        /// content is widened by three fifths of the first card's width in integer math, e.g. a
        /// 250-wide card adds 250 * 3 / 5 = 150; with no cards the padding is 0.
        /// </summary>
        public void UpdateScrollArea(bool addPaddingToRight, float scrollPercentage) {
            // Puts the row back under its owner first, so its parent and bounds below are measured
            // outside any old scroll area.
            RemoveScrollArea();

            // The layout group's minimum width is the full width the cards need, and it becomes
            // the scrollable content width.
            _missionCardHolder.AbstractLayoutGroup.GetElementInfo(out var elementInfo);
            var width = elementInfo.Width.MinimumSize;
            var addedPadding = 0;

            if (addPaddingToRight) {
                var card = CardsPlaceholder.Children.OfType<QuestCenterCardUiControlBase>().FirstOrDefault();
                var cardBox = (card?.LayoutElementInterface as BoundsLayoutElement)?.Node?.BoundingRect.Width;

                addedPadding = (cardBox ?? 0) * 3 / 5;
                width += addedPadding;
            }

            // Content size is width by 0; the viewport and touch area copy the row's size as
            // measured before it is moved.
            _scrollArea = new ScrollAreaNode(Game, new Size(width, 0));
            _scrollArea.TouchableArea = new Rectangle(CardsPlaceholder.BoundingRect.Size());
            _scrollArea.BoundingRect = new Rectangle(CardsPlaceholder.BoundingRect.Size());

            // Detaches the row from its current parent before handing it to the scroll area as
            // content.
            if (CardsPlaceholder.Parent is ContainerNode parent) {
                parent.RemoveChild(_missionCardHolder);
            }
            
            _scrollArea.AddContent(CardsPlaceholder);
            
            _scrollContentOwner.AddChild(_scrollArea);

            // Layout is refreshed after reparenting, and the check below reads the row's bounds
            // from this pass.
            CardsPlaceholder.UpdateLayout();

            // Scrolls only if the target point lies at or beyond the visible width. Example:
            // minimum width 1000, visible width 400 and scrollPercentage 0.8 give 800 >= 400 and a
            // visible fraction of 0.4, so the offset is (0.8 - 0.4) * 1000 = 400 plus any padding.
            if (elementInfo.Width.MinimumSize * scrollPercentage >= CardsPlaceholder.BoundingRect.Width) {
                var scrollPercent = (float)CardsPlaceholder.BoundingRect.Width / elementInfo.Width.MinimumSize;
                _scrollArea.ScrollTo(new Vector2D((scrollPercentage - scrollPercent) * elementInfo.Width.MinimumSize + addedPadding, 0.0f));
            }
        }

        /// <summary>
        /// Does nothing when no scroll area exists. Otherwise it returns the card row to
        /// _scrollContentOwner before detaching and disposing the scroll area, so the row is no
        /// longer its content when Dispose runs.
        /// </summary>
        void RemoveScrollArea() {
            if (_scrollArea == null) {
                return;
            }

            if (CardsPlaceholder.Parent is ContainerNode parent) {
                parent.RemoveChild(CardsPlaceholder);
            }
        
            _scrollContentOwner.AddChild(CardsPlaceholder);
        
            if (_scrollArea.Parent is ContainerNode scrollParent) {
                scrollParent.RemoveChild(_scrollArea);
            }

            _scrollArea.Dispose();
            _scrollArea = null;
        }

        /// <summary>
        /// Returns the task from posting showPage for callers that need one; the AnimMainHolder_
        /// methods below return nothing to await.
        /// </summary>
        public Task ShowPageAsync(CancellationToken token)
        {
            return _animMainHolder.PostStateMachineEventAsync("showPage", token);
        }

        public void AnimMainHolder_Default()
        {
            _animMainHolder.StateMachine.SendEvent("default");
        }

        public void AnimMainHolder_ShowPage()
        {
            _animMainHolder.StateMachine.SendEvent("showPage");
        }

        public void AnimMainHolder_StaticPage()
        {
            _animMainHolder.StateMachine.SendEvent("staticPage");
        }

        public void AnimMainHolder_HidePage()
        {
            _animMainHolder.StateMachine.SendEvent("hidePage");
        }

        public void AnimMainHolder_CongratsIntro()
        {
            _animMainHolder.StateMachine.SendEvent("congratsIntro");
        }

        public void AnimMainHolder_Congrats()
        {
            _animMainHolder.StateMachine.SendEvent("congrats");
        }

        public void AnimMainHolder_NewQuestIntro()
        {
            _animMainHolder.StateMachine.SendEvent("newQuestIntro");
        }

        public void AnimMainHolder_NewQuest()
        {
            _animMainHolder.StateMachine.SendEvent("newQuest");
        }

        /// <summary>
        /// Resolves nodes by scene id, with the card, mini bar and prime holders searched under
        /// animMainHolder, before the base class call.
        /// </summary>
        protected override void InitializeComponents()
        {
            _animMainHolder = _sceneObject.FindById<ControlNode>("animMainHolder");
            _missionCardHolder = _animMainHolder.FindById<LinearLayoutGroupNode>("missionCardHolder");
            _miniBingeBarHolder = _animMainHolder.FindById<RenderStatesNode>("miniBingeBarHolder");
            _primeContentHolder = _animMainHolder.FindById<RenderStatesNode>("primeContentHolder");
            base.InitializeComponents();
        }
    }
}
