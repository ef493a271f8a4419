/*
 * Runs a five-position race screen from its scene resource. InitializeComponents finds the race,
 * swipe content, rank, badge and sticky nodes by id. OnInitialize then wraps the swipe content in
 * a bouncing ScrollAreaNode, sends the show event, resets the five stickies to default and builds
 * lookup tables. Every table puts position 1 at index 0 and position 5 at index 4, so callers pick
 * a position by index and a state by enum instead of naming a generated method. Each generated
 * method sends one event string to one node's state machine, and ScrollTo moves the scroll area to
 * a clamped world X.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using Math = System.Math;

namespace ZALVETIA.Common.UI.UserInterface.Legions2
{
    /// <summary>
    /// Ties this control to the named scene object; every id looked up in InitializeComponents is
    /// searched for in that scene's hierarchy, under the node each lookup starts from.
    /// </summary>
    [SceneResource("Legions2/Race/scene.object")]
    public class Legions2RivalryScreen : UiControl
    {
        #region States name

        /// <summary>
        /// Names of the events and states used by the node state machines below. The generated
        /// methods send the same values as string literals rather than through these constants, so
        /// renaming a value here means editing those literals too. The IsInState checks read
        /// Default, ShowLeft and ShowRight from here.
        /// </summary>
        public static class States
        {
            /// <summary>
            /// Shared by the race machine and the stickies; the ShowSticky methods send left or
            /// right only while a sticky is in this state, which OnInitialize prepares by sending
            /// default to all five.
            /// </summary>
            public const string Default = "default";
            /// <summary>
            /// Sent synchronously by RaceMachine_Show during OnInitialize and posted asynchronously
            /// by ShowScreenAsync.
            /// </summary>
            public const string Show = "show";
            public const string Static = "static";
            public const string Hide = "hide";

            /// <summary>
            /// Rank events go to each position's rankStates node; RankStates maps each of these six
            /// to the LegionsRivalryItemRankStates value of the same name.
            /// </summary>
            public const string NoRank = "noRank";
            public const string First = "first";
            public const string Second = "second";
            public const string Third = "third";
            public const string Fourth = "fourth";
            public const string Fifth = "fifth";

            /// <summary>
            /// Badge events go to each position's badgeStates node; only ShowDefault is offered
            /// through a table (BadgeDefaultStates), while Badges is reachable only by the named
            /// methods.
            /// </summary>
            public const string Badges = "badges";
            public const string ShowDefault = "showDefault";

            /// <summary>
            /// Sticky events: Left and Right are sent from Default by the ShowSticky methods, and
            /// OffLeft and OffRight are sent from ShowLeft and ShowRight by the HideSticky methods.
            /// </summary>
            public const string Right = "right";
            /// <summary>
            /// The HideSticky methods test for ShowRight and ShowLeft, not Right and Left, so a
            /// sticky still in Right or Left gets no off event from them.
            /// </summary>
            public const string ShowRight = "showRight";
            public const string OffRight = "offRight";
            public const string Left = "left";
            public const string ShowLeft = "showLeft";
            public const string OffLeft = "offLeft";
        }

        #endregion


        #region Fields

        /// <summary>
        /// Lower bound for the local X that ScrollTo passes to the scroll area; it is applied
        /// before the upper bound of the content width.
        /// </summary>
        private const float MinimumAutoScrollOffset = 0.01f;

        /// <summary>
        /// Root state-machine node of the screen, found directly in the scene object; swipeArea and
        /// race are looked up beneath it, and the show, static, hide and default events target it.
        /// </summary>
        protected ControlNode _raceMachine;
        protected WidgetNode _swipeArea;
        protected ContainerNode _race;
        /// <summary>
        /// Moved out of its scene parent into ScrollArea by SetupScrollArea; its bounding size sets
        /// the scroll content width and touch area, and its width is the upper clamp in ScrollTo.
        /// </summary>
        protected ContainerNode _swipeContent;
        /// <summary>
        /// Per-position containers; each holds a child with id rankStates and one with id
        /// badgeStates, so the same ids are searched under five different parents.
        /// </summary>
        protected ContainerNode _rankPosition5;
        protected ContainerNode _rankPosition4;
        protected ContainerNode _rankPosition3;
        protected ContainerNode _rankPosition2;
        protected ContainerNode _rankPosition1;
        /// <summary>
        /// Per-position sticky nodes whose state machines take the default, left, right, showLeft,
        /// showRight, offLeft and offRight events; each holds a textAmount node for its score.
        /// </summary>
        protected ControlNode _stikyPosition5;
        protected ControlNode _stikyPosition4;
        protected ControlNode _stikyPosition3;
        protected ControlNode _stikyPosition2;
        protected ControlNode _stikyPosition1;
        protected SpriteNode _map;
        /// <summary>
        /// Found inside _swipeContent, so they move with the scroll content; they are exposed in
        /// position order through ItemHolders.
        /// </summary>
        protected ContainerNode _ship5Holder;
        protected ContainerNode _ship4Holder;
        protected ContainerNode _ship3Holder;
        protected ContainerNode _ship2Holder;
        protected ContainerNode _ship1Holder;
        /// <summary>
        /// Rank-state machines, one per position, driven through RankStates.
        /// </summary>
        protected ControlNode _rankPosition5rankStates;
        protected ControlNode _rankPosition4rankStates;
        protected ControlNode _rankPosition3rankStates;
        protected ControlNode _rankPosition2rankStates;
        protected ControlNode _rankPosition1rankStates;
        /// <summary>
        /// Badge-state machines; their holderBadgeRank children are exposed as BadgeHolders, and
        /// their ShowDefault events as BadgeDefaultStates.
        /// </summary>
        protected ControlNode _rankPosition5badgeStates;
        protected ControlNode _rankPosition4badgeStates;
        protected ControlNode _rankPosition3badgeStates;
        protected ControlNode _rankPosition2badgeStates;
        protected ControlNode _rankPosition1badgeStates;
        /// <summary>
        /// Score labels written by the ItemStickyScoreAmount setters.
        /// </summary>
        protected BitmapTextNode _stikyPosition5textAmount;
        protected BitmapTextNode _stikyPosition4textAmount;
        protected BitmapTextNode _stikyPosition3textAmount;
        protected BitmapTextNode _stikyPosition2textAmount;
        protected BitmapTextNode _stikyPosition1textAmount;
        /// <summary>
        /// Looked up under the badgeStates node, not under the rank-position container, and listed
        /// in BadgeHolders.
        /// </summary>
        protected ContainerNode _rankPosition5badgeStatesholderBadgeRank;
        protected ContainerNode _rankPosition4badgeStatesholderBadgeRank;
        protected ContainerNode _rankPosition3badgeStatesholderBadgeRank;
        protected ContainerNode _rankPosition2badgeStatesholderBadgeRank;
        protected ContainerNode _rankPosition1badgeStatesholderBadgeRank;

        #endregion


        #region Public Properties

        /// <summary>
        /// Raised on every ScrollArea.Scroll; the scroll argument is dropped, so subscribers read
        /// ScrollArea themselves if they need the position.
        /// </summary>
        public event Action OnScroll;

        /// <summary>
        /// Created by SetupScrollArea in OnInitialize and null before that, which ScrollTo
        /// tolerates through its null-conditional call.
        /// </summary>
        public ScrollAreaNode ScrollArea { get; private set; }

        /// <summary>
        /// Ship holders in position order: index 0 is ship1Holder and index 4 is ship5Holder; null
        /// until OnInitialize runs.
        /// </summary>
        public IReadOnlyList<ContainerNode> ItemHolders { get; private set; }

        /// <summary>
        /// HolderBadgeRank node
        /// </summary>
        public IReadOnlyList<ContainerNode> BadgeHolders { get; private set; }

        /// <summary>
        /// The outer index is the position minus one. Each inner dictionary has exactly the six
        /// keys NoRank through Fifth, so reading any other enum value with the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public IReadOnlyList<IReadOnlyDictionary<LegionsRivalryItemRankStates, Action>> RankStates { get; private set; }

        /// <summary>
        /// Method to activate desired state by event
        /// </summary>
        public IReadOnlyList<IReadOnlyDictionary<LegionsRivalryItemTooltipStates, Action>> ItemStickyPositionStates { get; private set; }

        /// <summary>
        /// Setters for the five sticky score labels, with index 0 for position 1; each formats the
        /// long with ToCommaSeparatedString and writes it to that sticky's textAmount.
        /// </summary>
        public IReadOnlyList<Action<long>> ItemStickyScoreAmount { get; private set; }

        /// <summary>
        /// Index i runs the showDefault event of position i + 1's badgeStates machine.
        /// </summary>
        public IReadOnlyList<Action> BadgeDefaultStates { get; private set; }

        #endregion


        #region Constructor

        /// <summary>
        /// Only passes the root node on; node lookups happen in InitializeComponents and tables are
        /// built in OnInitialize, so every field and property is unset right after construction.
        /// </summary>
        public Legions2RivalryScreen(AbstractNode rootNode) : base(rootNode)
        {
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Order matters here: the scroll area is built from _swipeContent first, then the screen
        /// and stickies are put in their starting states, and only then are the lookup tables
        /// filled from the node fields.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Needs _swipeContent already found by InitializeComponents; after this call
            // ScrollArea is set and ScrollTo can move it.
            SetupScrollArea();

            // Sends show synchronously at startup, unlike ShowScreenAsync, which posts the same
            // event and returns a Task.
            RaceMachine_Show();
            // Putting each sticky in Default is what lets the ShowSticky guards pass later; a
            // sticky left outside Default ignores left and right requests made through the tables.
            StikyPosition1_Default();
            StikyPosition2_Default();
            StikyPosition3_Default();
            StikyPosition4_Default();
            StikyPosition5_Default();

            // Listed 1 to 5 although the fields are declared 5 to 1. The list holds the node
            // references read now, so reassigning a field afterwards does not change it.
            ItemHolders = new List<ContainerNode>
            {
                _ship1Holder,
                _ship2Holder,
                _ship3Holder,
                _ship4Holder,
                _ship5Holder
            };

            // Same order as ItemHolders: BadgeHolders[0] is position 1's holderBadgeRank.
            BadgeHolders = new List<ContainerNode>
            {
                _rankPosition1badgeStatesholderBadgeRank,
                _rankPosition2badgeStatesholderBadgeRank,
                _rankPosition3badgeStatesholderBadgeRank,
                _rankPosition4badgeStatesholderBadgeRank,
                _rankPosition5badgeStatesholderBadgeRank
            };

            // Example: RankStates[2][LegionsRivalryItemRankStates.First]() calls
            // RankPosition3rankStates_First, which sends first to _rankPosition3rankStates.
            RankStates = new List<Dictionary<LegionsRivalryItemRankStates, Action>>
            {
                new Dictionary<LegionsRivalryItemRankStates, Action>
                {
                    { LegionsRivalryItemRankStates.NoRank, RankPosition1rankStates_NoRank },
                    { LegionsRivalryItemRankStates.First, RankPosition1rankStates_First },
                    { LegionsRivalryItemRankStates.Second, RankPosition1rankStates_Second },
                    { LegionsRivalryItemRankStates.Third, RankPosition1rankStates_Third },
                    { LegionsRivalryItemRankStates.Fourth, RankPosition1rankStates_Fourth },
                    { LegionsRivalryItemRankStates.Fifth, RankPosition1rankStates_Fifth }
                },
                new Dictionary<LegionsRivalryItemRankStates, Action>
                {
                    { LegionsRivalryItemRankStates.NoRank, RankPosition2rankStates_NoRank },
                    { LegionsRivalryItemRankStates.First, RankPosition2rankStates_First },
                    { LegionsRivalryItemRankStates.Second, RankPosition2rankStates_Second },
                    { LegionsRivalryItemRankStates.Third, RankPosition2rankStates_Third },
                    { LegionsRivalryItemRankStates.Fourth, RankPosition2rankStates_Fourth },
                    { LegionsRivalryItemRankStates.Fifth, RankPosition2rankStates_Fifth }
                },
                new Dictionary<LegionsRivalryItemRankStates, Action>
                {
                    { LegionsRivalryItemRankStates.NoRank, RankPosition3rankStates_NoRank },
                    { LegionsRivalryItemRankStates.First, RankPosition3rankStates_First },
                    { LegionsRivalryItemRankStates.Second, RankPosition3rankStates_Second },
                    { LegionsRivalryItemRankStates.Third, RankPosition3rankStates_Third },
                    { LegionsRivalryItemRankStates.Fourth, RankPosition3rankStates_Fourth },
                    { LegionsRivalryItemRankStates.Fifth, RankPosition3rankStates_Fifth }
                },
                new Dictionary<LegionsRivalryItemRankStates, Action>
                {
                    { LegionsRivalryItemRankStates.NoRank, RankPosition4rankStates_NoRank },
                    { LegionsRivalryItemRankStates.First, RankPosition4rankStates_First },
                    { LegionsRivalryItemRankStates.Second, RankPosition4rankStates_Second },
                    { LegionsRivalryItemRankStates.Third, RankPosition4rankStates_Third },
                    { LegionsRivalryItemRankStates.Fourth, RankPosition4rankStates_Fourth },
                    { LegionsRivalryItemRankStates.Fifth, RankPosition4rankStates_Fifth }
                },
                new Dictionary<LegionsRivalryItemRankStates, Action>
                {
                    { LegionsRivalryItemRankStates.NoRank, RankPosition5rankStates_NoRank },
                    { LegionsRivalryItemRankStates.First, RankPosition5rankStates_First },
                    { LegionsRivalryItemRankStates.Second, RankPosition5rankStates_Second },
                    { LegionsRivalryItemRankStates.Third, RankPosition5rankStates_Third },
                    { LegionsRivalryItemRankStates.Fourth, RankPosition5rankStates_Fourth },
                    { LegionsRivalryItemRankStates.Fifth, RankPosition5rankStates_Fifth }
                }
            };

            // Each entry routes an enum value to a guarded method, not to the raw event.
            // ItemStickyPositionStates[0][LegionsRivalryItemTooltipStates.Left]() sends left to
            // sticky 1 only if it is in Default. Off sends offLeft or offRight depending on which
            // show state the sticky is in.
            ItemStickyPositionStates = new List<Dictionary<LegionsRivalryItemTooltipStates, Action>>
            {
                new Dictionary<LegionsRivalryItemTooltipStates, Action>
                {
                    {LegionsRivalryItemTooltipStates.Off, HideSticky1Tooltip},
                    {LegionsRivalryItemTooltipStates.Left, ShowSticky1TooltipLeft},
                    {LegionsRivalryItemTooltipStates.Right, ShowSticky1TooltipRight}
                },
                new Dictionary<LegionsRivalryItemTooltipStates, Action>
                {
                    {LegionsRivalryItemTooltipStates.Off, HideSticky2Tooltip},
                    {LegionsRivalryItemTooltipStates.Left, ShowSticky2TooltipLeft},
                    {LegionsRivalryItemTooltipStates.Right, ShowSticky2TooltipRight}
                },
                new Dictionary<LegionsRivalryItemTooltipStates, Action>
                {
                    {LegionsRivalryItemTooltipStates.Off, HideSticky3Tooltip},
                    {LegionsRivalryItemTooltipStates.Left, ShowSticky3TooltipLeft},
                    {LegionsRivalryItemTooltipStates.Right, ShowSticky3TooltipRight}
                },
                new Dictionary<LegionsRivalryItemTooltipStates, Action>
                {
                    {LegionsRivalryItemTooltipStates.Off, HideSticky4Tooltip},
                    {LegionsRivalryItemTooltipStates.Left, ShowSticky4TooltipLeft},
                    {LegionsRivalryItemTooltipStates.Right, ShowSticky4TooltipRight}
                },
                new Dictionary<LegionsRivalryItemTooltipStates, Action>
                {
                    {LegionsRivalryItemTooltipStates.Off, HideSticky5Tooltip},
                    {LegionsRivalryItemTooltipStates.Left, ShowSticky5TooltipLeft},
                    {LegionsRivalryItemTooltipStates.Right, ShowSticky5TooltipRight}
                },
            };

            // Each lambda reads its textAmount field at call time; for example,
            // ItemStickyScoreAmount[1](1234567) writes the ToCommaSeparatedString form of 1234567
            // into sticky 2's label.
            ItemStickyScoreAmount = new List<Action<long>>
            {
                score => _stikyPosition1textAmount.TextRenderer.Text = score.ToCommaSeparatedString(),
                score => _stikyPosition2textAmount.TextRenderer.Text = score.ToCommaSeparatedString(),
                score => _stikyPosition3textAmount.TextRenderer.Text = score.ToCommaSeparatedString(),
                score => _stikyPosition4textAmount.TextRenderer.Text = score.ToCommaSeparatedString(),
                score => _stikyPosition5textAmount.TextRenderer.Text = score.ToCommaSeparatedString()
            };

            // BadgeDefaultStates[4]() sends showDefault to position 5's badgeStates machine.
            BadgeDefaultStates = new List<Action>
            {
                RankPosition1badgeStates_ShowDefault,
                RankPosition2badgeStates_ShowDefault,
                RankPosition3badgeStates_ShowDefault,
                RankPosition4badgeStates_ShowDefault,
                RankPosition5badgeStates_ShowDefault
            };
        }

        /// <summary>
        /// Posts show to the race machine and returns its Task; the token is handed to
        /// PostStateMachineEventAsync unchanged.
        /// </summary>
        public Task ShowScreenAsync(CancellationToken token) => _raceMachine.PostStateMachineEventAsync(States.Show, token);

        /// <summary>
        /// Counterpart of ShowScreenAsync for hide; RaceMachine_Hide sends the same event without a
        /// Task.
        /// </summary>
        public Task HideScreenAsync(CancellationToken token) => _raceMachine.PostStateMachineEventAsync(States.Hide, token);

        #endregion


        #region Private Methods

        /// <summary>
        /// Opens sticky 1's tooltip on the left only from Default. In any other state the call does
        /// nothing, so repeated requests after the first send no further left events.
        /// </summary>
        private void ShowSticky1TooltipLeft()
        {
            if  (_stikyPosition1.IsInState(States.Default))
                StikyPosition1_Left();
        }

        /// <summary>
        /// Same guard as the left variant, but sends right. Since both check Default, a sticky
        /// moved to Left does not also accept Right until it is back in Default.
        /// </summary>
        private void ShowSticky1TooltipRight()
        {
            if (_stikyPosition1.IsInState(States.Default))
                StikyPosition1_Right();
        }

        /// <summary>
        /// Sticky 2, reached as ItemStickyPositionStates[1][Left], with the same Default-only
        /// guard.
        /// </summary>
        private void ShowSticky2TooltipLeft()
        {
            if (_stikyPosition2.IsInState(States.Default))
                StikyPosition2_Left();
        }

        /// <summary>
        /// Sticky 2's right request, also ignored outside Default.
        /// </summary>
        private void ShowSticky2TooltipRight()
        {
            if (_stikyPosition2.IsInState(States.Default))
                StikyPosition2_Right();
        }

        /// <summary>
        /// Sticky 3, reached as ItemStickyPositionStates[2][Left].
        /// </summary>
        private void ShowSticky3TooltipLeft()
        {
            if (_stikyPosition3.IsInState(States.Default))
                StikyPosition3_Left();
        }

        private void ShowSticky3TooltipRight()
        {
            if (_stikyPosition3.IsInState(States.Default))
                StikyPosition3_Right();
        }

        /// <summary>
        /// Sticky 4, index 3 in ItemStickyPositionStates.
        /// </summary>
        private void ShowSticky4TooltipLeft()
        {
            if (_stikyPosition4.IsInState(States.Default))
                StikyPosition4_Left();
        }

        private void ShowSticky4TooltipRight()
        {
            if (_stikyPosition4.IsInState(States.Default))
                StikyPosition4_Right();
        }

        /// <summary>
        /// Sticky 5, index 4 in ItemStickyPositionStates.
        /// </summary>
        private void ShowSticky5TooltipLeft()
        {
            if (_stikyPosition5.IsInState(States.Default))
                StikyPosition5_Left();
        }

        private void ShowSticky5TooltipRight()
        {
            if (_stikyPosition5.IsInState(States.Default))
                StikyPosition5_Right();
        }
        
        /// <summary>
        /// Closes sticky 1's tooltip toward the side it opened: ShowLeft yields offLeft and
        /// ShowRight yields offRight. Any other state, including Default, Left or Right, sends
        /// nothing.
        /// </summary>
        private void HideSticky1Tooltip()
        {
            if (_stikyPosition1.IsInState(States.ShowLeft))
                StikyPosition1_OffLeft();
            else if (_stikyPosition1.IsInState(States.ShowRight))
                StikyPosition1_OffRight();
        }

        /// <summary>
        /// Reached as ItemStickyPositionStates[1][Off]; ShowLeft is checked first, and ShowRight is
        /// tested only when that check fails.
        /// </summary>
        private void HideSticky2Tooltip()
        {
            if (_stikyPosition2.IsInState(States.ShowLeft))
                StikyPosition2_OffLeft();
            else if (_stikyPosition2.IsInState(States.ShowRight))
                StikyPosition2_OffRight();
        }

        /// <summary>
        /// Sticky 3's close, index 2 in ItemStickyPositionStates.
        /// </summary>
        private void HideSticky3Tooltip()
        {
            if (_stikyPosition3.IsInState(States.ShowLeft))
                StikyPosition3_OffLeft();
            else if (_stikyPosition3.IsInState(States.ShowRight))
                StikyPosition3_OffRight();
        }

        /// <summary>
        /// Sticky 4's close, index 3 in ItemStickyPositionStates.
        /// </summary>
        private void HideSticky4Tooltip()
        {
            if (_stikyPosition4.IsInState(States.ShowLeft))
                StikyPosition4_OffLeft();
            else if (_stikyPosition4.IsInState(States.ShowRight))
                StikyPosition4_OffRight();
        }

        /// <summary>
        /// Sticky 5's close, index 4 in ItemStickyPositionStates.
        /// </summary>
        private void HideSticky5Tooltip()
        {
            if (_stikyPosition5.IsInState(States.ShowLeft))
                StikyPosition5_OffLeft();
            else if (_stikyPosition5.IsInState(States.ShowRight))
                StikyPosition5_OffRight();
        }

        /// <summary>
        /// Moves _swipeContent into a new ScrollAreaNode that is added under the content's old
        /// parent. It then sizes the scroll area from the content's bounds, attaches a spring-based
        /// scroll behaviour and forwards scroll notifications to OnScroll. It is called from
        /// OnInitialize.
        /// </summary>
        private void SetupScrollArea()
        {
            // Read once before the move and reused for both ContentSize and TouchableArea.
            var size = _swipeContent.BoundingRect.Size();

            // Starts with Size.Empty; the real sizes are assigned below once the content is inside
            // it.
            ScrollArea = new ScrollAreaNode(Game, Size.Empty, (uint)1);
            // Explicit cast: the content's parent must be a ContainerNode, or this line throws
            // InvalidCastException.
            var swipeContainer = (ContainerNode)_swipeContent.Parent;
            // The content is detached from its scene parent first, then handed to the scroll area,
            // and the scroll area is added under that same parent.
            swipeContainer.RemoveChild(_swipeContent);
            ScrollArea.AddContent(_swipeContent);
            swipeContainer.AddChild(ScrollArea);
            // Only the width comes from the content; the height is set to 0.
            ScrollArea.ContentSize = new Size(size.Width, 0);
            // The touch area is a rectangle built from the measured content size.
            ScrollArea.TouchableArea = new Rectangle(size);
            // BounceableScrollBehavior is driven by FramePulse; these three constants set the
            // spring stiffness, the resistance and the damping of the scroll motion.
            ScrollArea.ScrollBehaviour = new BounceableScrollBehavior(FramePulse)
            {
                SpringStiffness = 15f,
                Resistance = 10f,
                Damping = 12f,
            };
            // Forwards each scroll to OnScroll; the null-conditional invoke lets scrolling happen
            // with no subscribers.
            ScrollArea.Scroll += _ => OnScroll?.Invoke();
        }

        /// <summary>
        /// Converts a world X into _swipeContent's local space, keeps it within
        /// MinimumAutoScrollOffset and the content width, and scrolls there.
        /// </summary>
        public void ScrollTo(float destination)
        {
            var scrollDestination = _swipeContent.CalculateWorldToLocal(new Vector2D(destination, 0));
            // Y is forced to 0 after the conversion, so the scroll target never moves vertically.
            scrollDestination.Y = 0;
            // Max applies the lower bound and Min the upper. With width 2000, a local X of -50
            // gives 0.01, 800 stays 800 and 2500 gives 2000. If the width is below 0.01, Min wins
            // and the result is the width itself.
            scrollDestination.X = Math.Min(Math.Max(scrollDestination.X, MinimumAutoScrollOffset), _swipeContent.BoundingRect.Width);
            // Does nothing while ScrollArea is still null, that is, before OnInitialize; the
            // conversion above still runs on _swipeContent.
            ScrollArea?.ScrollTo(scrollDestination);
        }

        #endregion
        /// <summary>
        /// Change state to <see cref="States.Default"/>
        /// </summary>
        public void RaceMachine_Default()
        {
            // Sends to _raceMachine only; the sticky nodes get their own default events through
            // the StikyPosition*_Default methods.
            _raceMachine.StateMachine.SendEvent(@"default");
        }

        /// <summary>
        /// Change state to <see cref="States.Show"/>
        /// </summary>
        public void RaceMachine_Show()
        {
            // This is the synchronous send OnInitialize uses; callers needing a Task use
            // ShowScreenAsync instead.
            _raceMachine.StateMachine.SendEvent(@"show");
        }

        /// <summary>
        /// Change state to <see cref="States.Static"/>
        /// </summary>
        public void RaceMachine_Static()
        {
            // Static has no table or async wrapper here; this method is the only place the shown
            // code sends it.
            _raceMachine.StateMachine.SendEvent(@"static");
        }

        /// <summary>
        /// Change state to <see cref="States.Hide"/>
        /// </summary>
        public void RaceMachine_Hide()
        {
            // Synchronous counterpart of HideScreenAsync.
            _raceMachine.StateMachine.SendEvent(@"hide");
        }

        /// <summary>
        /// Change state to <see cref="States.NoRank"/>
        /// </summary>
        public void RankPosition5rankStates_NoRank()
        {
            // Reached as RankStates[4][LegionsRivalryItemRankStates.NoRank]; position 5's table is
            // the last entry even though its methods are written first.
            _rankPosition5rankStates.StateMachine.SendEvent(@"noRank");
        }

        /// <summary>
        /// Change state to <see cref="States.First"/>
        /// </summary>
        public void RankPosition5rankStates_First()
        {
            _rankPosition5rankStates.StateMachine.SendEvent(@"first");
        }

        /// <summary>
        /// Change state to <see cref="States.Second"/>
        /// </summary>
        public void RankPosition5rankStates_Second()
        {
            _rankPosition5rankStates.StateMachine.SendEvent(@"second");
        }

        /// <summary>
        /// Change state to <see cref="States.Third"/>
        /// </summary>
        public void RankPosition5rankStates_Third()
        {
            _rankPosition5rankStates.StateMachine.SendEvent(@"third");
        }

        /// <summary>
        /// Change state to <see cref="States.Fourth"/>
        /// </summary>
        public void RankPosition5rankStates_Fourth()
        {
            _rankPosition5rankStates.StateMachine.SendEvent(@"fourth");
        }

        /// <summary>
        /// Change state to <see cref="States.Fifth"/>
        /// </summary>
        public void RankPosition5rankStates_Fifth()
        {
            // Fifth place for position 5, RankStates[4][Fifth]. Place and position are
            // independent, so any position can take any of the six rank events.
            _rankPosition5rankStates.StateMachine.SendEvent(@"fifth");
        }

        /// <summary>
        /// Change state to <see cref="States.Badges"/>
        /// </summary>
        public void RankPosition5badgeStates_Badges()
        {
            // Badges has no table entry, so this per-position method is the only route to it for
            // position 5.
            _rankPosition5badgeStates.StateMachine.SendEvent(@"badges");
        }

        /// <summary>
        /// Change state to <see cref="States.ShowDefault"/>
        /// </summary>
        public void RankPosition5badgeStates_ShowDefault()
        {
            // Same event that BadgeDefaultStates[4] invokes.
            _rankPosition5badgeStates.StateMachine.SendEvent(@"showDefault");
        }

        /// <summary>
        /// Change state to <see cref="States.NoRank"/>
        /// </summary>
        public void RankPosition4rankStates_NoRank()
        {
            // Position 4 rank events, reached through RankStates[3].
            _rankPosition4rankStates.StateMachine.SendEvent(@"noRank");
        }

        /// <summary>
        /// Change state to <see cref="States.First"/>
        /// </summary>
        public void RankPosition4rankStates_First()
        {
            _rankPosition4rankStates.StateMachine.SendEvent(@"first");
        }

        /// <summary>
        /// Change state to <see cref="States.Second"/>
        /// </summary>
        public void RankPosition4rankStates_Second()
        {
            _rankPosition4rankStates.StateMachine.SendEvent(@"second");
        }

        /// <summary>
        /// Change state to <see cref="States.Third"/>
        /// </summary>
        public void RankPosition4rankStates_Third()
        {
            _rankPosition4rankStates.StateMachine.SendEvent(@"third");
        }

        /// <summary>
        /// Change state to <see cref="States.Fourth"/>
        /// </summary>
        public void RankPosition4rankStates_Fourth()
        {
            _rankPosition4rankStates.StateMachine.SendEvent(@"fourth");
        }

        /// <summary>
        /// Change state to <see cref="States.Fifth"/>
        /// </summary>
        public void RankPosition4rankStates_Fifth()
        {
            _rankPosition4rankStates.StateMachine.SendEvent(@"fifth");
        }

        /// <summary>
        /// Change state to <see cref="States.Badges"/>
        /// </summary>
        public void RankPosition4badgeStates_Badges()
        {
            _rankPosition4badgeStates.StateMachine.SendEvent(@"badges");
        }

        /// <summary>
        /// Change state to <see cref="States.ShowDefault"/>
        /// </summary>
        public void RankPosition4badgeStates_ShowDefault()
        {
            // BadgeDefaultStates[3] calls this.
            _rankPosition4badgeStates.StateMachine.SendEvent(@"showDefault");
        }

        /// <summary>
        /// Change state to <see cref="States.NoRank"/>
        /// </summary>
        public void RankPosition3rankStates_NoRank()
        {
            // RankStates[2] holds the six position 3 rank methods that start here.
            _rankPosition3rankStates.StateMachine.SendEvent(@"noRank");
        }

        /// <summary>
        /// Change state to <see cref="States.First"/>
        /// </summary>
        public void RankPosition3rankStates_First()
        {
            _rankPosition3rankStates.StateMachine.SendEvent(@"first");
        }

        /// <summary>
        /// Change state to <see cref="States.Second"/>
        /// </summary>
        public void RankPosition3rankStates_Second()
        {
            _rankPosition3rankStates.StateMachine.SendEvent(@"second");
        }

        /// <summary>
        /// Change state to <see cref="States.Third"/>
        /// </summary>
        public void RankPosition3rankStates_Third()
        {
            _rankPosition3rankStates.StateMachine.SendEvent(@"third");
        }

        /// <summary>
        /// Change state to <see cref="States.Fourth"/>
        /// </summary>
        public void RankPosition3rankStates_Fourth()
        {
            _rankPosition3rankStates.StateMachine.SendEvent(@"fourth");
        }

        /// <summary>
        /// Change state to <see cref="States.Fifth"/>
        /// </summary>
        public void RankPosition3rankStates_Fifth()
        {
            _rankPosition3rankStates.StateMachine.SendEvent(@"fifth");
        }

        /// <summary>
        /// Change state to <see cref="States.Badges"/>
        /// </summary>
        public void RankPosition3badgeStates_Badges()
        {
            _rankPosition3badgeStates.StateMachine.SendEvent(@"badges");
        }

        /// <summary>
        /// Change state to <see cref="States.ShowDefault"/>
        /// </summary>
        public void RankPosition3badgeStates_ShowDefault()
        {
            // BadgeDefaultStates[2] calls this.
            _rankPosition3badgeStates.StateMachine.SendEvent(@"showDefault");
        }

        /// <summary>
        /// Change state to <see cref="States.NoRank"/>
        /// </summary>
        public void RankPosition2rankStates_NoRank()
        {
            // Position 2 rank events, reached through RankStates[1].
            _rankPosition2rankStates.StateMachine.SendEvent(@"noRank");
        }

        /// <summary>
        /// Change state to <see cref="States.First"/>
        /// </summary>
        public void RankPosition2rankStates_First()
        {
            _rankPosition2rankStates.StateMachine.SendEvent(@"first");
        }

        /// <summary>
        /// Change state to <see cref="States.Second"/>
        /// </summary>
        public void RankPosition2rankStates_Second()
        {
            _rankPosition2rankStates.StateMachine.SendEvent(@"second");
        }

        /// <summary>
        /// Change state to <see cref="States.Third"/>
        /// </summary>
        public void RankPosition2rankStates_Third()
        {
            _rankPosition2rankStates.StateMachine.SendEvent(@"third");
        }

        /// <summary>
        /// Change state to <see cref="States.Fourth"/>
        /// </summary>
        public void RankPosition2rankStates_Fourth()
        {
            _rankPosition2rankStates.StateMachine.SendEvent(@"fourth");
        }

        /// <summary>
        /// Change state to <see cref="States.Fifth"/>
        /// </summary>
        public void RankPosition2rankStates_Fifth()
        {
            _rankPosition2rankStates.StateMachine.SendEvent(@"fifth");
        }

        /// <summary>
        /// Change state to <see cref="States.Badges"/>
        /// </summary>
        public void RankPosition2badgeStates_Badges()
        {
            _rankPosition2badgeStates.StateMachine.SendEvent(@"badges");
        }

        /// <summary>
        /// Change state to <see cref="States.ShowDefault"/>
        /// </summary>
        public void RankPosition2badgeStates_ShowDefault()
        {
            // BadgeDefaultStates[1] calls this.
            _rankPosition2badgeStates.StateMachine.SendEvent(@"showDefault");
        }

        /// <summary>
        /// Change state to <see cref="States.NoRank"/>
        /// </summary>
        public void RankPosition1rankStates_NoRank()
        {
            // RankStates[0] entries; position 1 is index 0 in every table.
            _rankPosition1rankStates.StateMachine.SendEvent(@"noRank");
        }

        /// <summary>
        /// Change state to <see cref="States.First"/>
        /// </summary>
        public void RankPosition1rankStates_First()
        {
            _rankPosition1rankStates.StateMachine.SendEvent(@"first");
        }

        /// <summary>
        /// Change state to <see cref="States.Second"/>
        /// </summary>
        public void RankPosition1rankStates_Second()
        {
            _rankPosition1rankStates.StateMachine.SendEvent(@"second");
        }

        /// <summary>
        /// Change state to <see cref="States.Third"/>
        /// </summary>
        public void RankPosition1rankStates_Third()
        {
            _rankPosition1rankStates.StateMachine.SendEvent(@"third");
        }

        /// <summary>
        /// Change state to <see cref="States.Fourth"/>
        /// </summary>
        public void RankPosition1rankStates_Fourth()
        {
            _rankPosition1rankStates.StateMachine.SendEvent(@"fourth");
        }

        /// <summary>
        /// Change state to <see cref="States.Fifth"/>
        /// </summary>
        public void RankPosition1rankStates_Fifth()
        {
            _rankPosition1rankStates.StateMachine.SendEvent(@"fifth");
        }

        /// <summary>
        /// Change state to <see cref="States.Badges"/>
        /// </summary>
        public void RankPosition1badgeStates_Badges()
        {
            // Position 1's badges event, callable only by name.
            _rankPosition1badgeStates.StateMachine.SendEvent(@"badges");
        }

        /// <summary>
        /// Change state to <see cref="States.ShowDefault"/>
        /// </summary>
        public void RankPosition1badgeStates_ShowDefault()
        {
            // BadgeDefaultStates[0] calls this.
            _rankPosition1badgeStates.StateMachine.SendEvent(@"showDefault");
        }

        /// <summary>
        /// Change state to <see cref="States.Right"/>
        /// </summary>
        public void StikyPosition5_Right()
        {
            // Right is sent by ShowSticky5TooltipRight only from Default; calling this method
            // directly skips that guard.
            _stikyPosition5.StateMachine.SendEvent(@"right");
        }

        /// <summary>
        /// Change state to <see cref="States.ShowRight"/>
        /// </summary>
        public void StikyPosition5_ShowRight()
        {
            // HideSticky5Tooltip closes a sticky in this state with offRight.
            _stikyPosition5.StateMachine.SendEvent(@"showRight");
        }

        /// <summary>
        /// Change state to <see cref="States.OffRight"/>
        /// </summary>
        public void StikyPosition5_OffRight()
        {
            // Sent by HideSticky5Tooltip only when the sticky is in ShowRight.
            _stikyPosition5.StateMachine.SendEvent(@"offRight");
        }

        /// <summary>
        /// Change state to <see cref="States.Left"/>
        /// </summary>
        public void StikyPosition5_Left()
        {
            // Unguarded left event for sticky 5; ShowSticky5TooltipLeft adds the Default check.
            _stikyPosition5.StateMachine.SendEvent(@"left");
        }

        /// <summary>
        /// Change state to <see cref="States.ShowLeft"/>
        /// </summary>
        public void StikyPosition5_ShowLeft()
        {
            _stikyPosition5.StateMachine.SendEvent(@"showLeft");
        }

        /// <summary>
        /// Change state to <see cref="States.OffLeft"/>
        /// </summary>
        public void StikyPosition5_OffLeft()
        {
            // Paired with ShowLeft in HideSticky5Tooltip.
            _stikyPosition5.StateMachine.SendEvent(@"offLeft");
        }

        /// <summary>
        /// Change state to <see cref="States.Default"/>
        /// </summary>
        public void StikyPosition5_Default()
        {
            // Sent to all five stickies by OnInitialize so the Default-only guards can pass.
            _stikyPosition5.StateMachine.SendEvent(@"default");
        }

        /// <summary>
        /// Change state to <see cref="States.Right"/>
        /// </summary>
        public void StikyPosition4_Right()
        {
            // Sticky 4 events follow the same pattern, with ShowSticky4TooltipRight and
            // ItemStickyPositionStates[3][Right] as the guarded entry points.
            _stikyPosition4.StateMachine.SendEvent(@"right");
        }

        /// <summary>
        /// Change state to <see cref="States.ShowRight"/>
        /// </summary>
        public void StikyPosition4_ShowRight()
        {
            _stikyPosition4.StateMachine.SendEvent(@"showRight");
        }

        /// <summary>
        /// Change state to <see cref="States.OffRight"/>
        /// </summary>
        public void StikyPosition4_OffRight()
        {
            // Sent by HideSticky4Tooltip when sticky 4 is in ShowRight.
            _stikyPosition4.StateMachine.SendEvent(@"offRight");
        }

        /// <summary>
        /// Change state to <see cref="States.Left"/>
        /// </summary>
        public void StikyPosition4_Left()
        {
            _stikyPosition4.StateMachine.SendEvent(@"left");
        }

        /// <summary>
        /// Change state to <see cref="States.ShowLeft"/>
        /// </summary>
        public void StikyPosition4_ShowLeft()
        {
            _stikyPosition4.StateMachine.SendEvent(@"showLeft");
        }

        /// <summary>
        /// Change state to <see cref="States.OffLeft"/>
        /// </summary>
        public void StikyPosition4_OffLeft()
        {
            _stikyPosition4.StateMachine.SendEvent(@"offLeft");
        }

        /// <summary>
        /// Change state to <see cref="States.Default"/>
        /// </summary>
        public void StikyPosition4_Default()
        {
            // Sticky 4 reset used by OnInitialize.
            _stikyPosition4.StateMachine.SendEvent(@"default");
        }

        /// <summary>
        /// Change state to <see cref="States.Right"/>
        /// </summary>
        public void StikyPosition3_Right()
        {
            // Sticky 3's guarded entry points are ShowSticky3TooltipRight and
            // ItemStickyPositionStates[2][Right].
            _stikyPosition3.StateMachine.SendEvent(@"right");
        }

        /// <summary>
        /// Change state to <see cref="States.ShowRight"/>
        /// </summary>
        public void StikyPosition3_ShowRight()
        {
            _stikyPosition3.StateMachine.SendEvent(@"showRight");
        }

        /// <summary>
        /// Change state to <see cref="States.OffRight"/>
        /// </summary>
        public void StikyPosition3_OffRight()
        {
            _stikyPosition3.StateMachine.SendEvent(@"offRight");
        }

        /// <summary>
        /// Change state to <see cref="States.Left"/>
        /// </summary>
        public void StikyPosition3_Left()
        {
            _stikyPosition3.StateMachine.SendEvent(@"left");
        }

        /// <summary>
        /// Change state to <see cref="States.ShowLeft"/>
        /// </summary>
        public void StikyPosition3_ShowLeft()
        {
            _stikyPosition3.StateMachine.SendEvent(@"showLeft");
        }

        /// <summary>
        /// Change state to <see cref="States.OffLeft"/>
        /// </summary>
        public void StikyPosition3_OffLeft()
        {
            // Sent by HideSticky3Tooltip when sticky 3 is in ShowLeft.
            _stikyPosition3.StateMachine.SendEvent(@"offLeft");
        }

        /// <summary>
        /// Change state to <see cref="States.Default"/>
        /// </summary>
        public void StikyPosition3_Default()
        {
            // Resets sticky 3 to the state its tooltip guards require.
            _stikyPosition3.StateMachine.SendEvent(@"default");
        }

        /// <summary>
        /// Change state to <see cref="States.Right"/>
        /// </summary>
        public void StikyPosition2_Right()
        {
            // Sticky 2 is index 1 in both ItemStickyPositionStates and ItemStickyScoreAmount.
            _stikyPosition2.StateMachine.SendEvent(@"right");
        }

        /// <summary>
        /// Change state to <see cref="States.ShowRight"/>
        /// </summary>
        public void StikyPosition2_ShowRight()
        {
            _stikyPosition2.StateMachine.SendEvent(@"showRight");
        }

        /// <summary>
        /// Change state to <see cref="States.OffRight"/>
        /// </summary>
        public void StikyPosition2_OffRight()
        {
            _stikyPosition2.StateMachine.SendEvent(@"offRight");
        }

        /// <summary>
        /// Change state to <see cref="States.Left"/>
        /// </summary>
        public void StikyPosition2_Left()
        {
            _stikyPosition2.StateMachine.SendEvent(@"left");
        }

        /// <summary>
        /// Change state to <see cref="States.ShowLeft"/>
        /// </summary>
        public void StikyPosition2_ShowLeft()
        {
            _stikyPosition2.StateMachine.SendEvent(@"showLeft");
        }

        /// <summary>
        /// Change state to <see cref="States.OffLeft"/>
        /// </summary>
        public void StikyPosition2_OffLeft()
        {
            _stikyPosition2.StateMachine.SendEvent(@"offLeft");
        }

        /// <summary>
        /// Change state to <see cref="States.Default"/>
        /// </summary>
        public void StikyPosition2_Default()
        {
            // Sticky 2 reset used by OnInitialize.
            _stikyPosition2.StateMachine.SendEvent(@"default");
        }

        /// <summary>
        /// Change state to <see cref="States.Right"/>
        /// </summary>
        public void StikyPosition1_Right()
        {
            // Sticky 1 is index 0 in every sticky table; this raw event bypasses the Default guard
            // in ShowSticky1TooltipRight.
            _stikyPosition1.StateMachine.SendEvent(@"right");
        }

        /// <summary>
        /// Change state to <see cref="States.ShowRight"/>
        /// </summary>
        public void StikyPosition1_ShowRight()
        {
            _stikyPosition1.StateMachine.SendEvent(@"showRight");
        }

        /// <summary>
        /// Change state to <see cref="States.OffRight"/>
        /// </summary>
        public void StikyPosition1_OffRight()
        {
            _stikyPosition1.StateMachine.SendEvent(@"offRight");
        }

        /// <summary>
        /// Change state to <see cref="States.Left"/>
        /// </summary>
        public void StikyPosition1_Left()
        {
            _stikyPosition1.StateMachine.SendEvent(@"left");
        }

        /// <summary>
        /// Change state to <see cref="States.ShowLeft"/>
        /// </summary>
        public void StikyPosition1_ShowLeft()
        {
            _stikyPosition1.StateMachine.SendEvent(@"showLeft");
        }

        /// <summary>
        /// Change state to <see cref="States.OffLeft"/>
        /// </summary>
        public void StikyPosition1_OffLeft()
        {
            // Sent by HideSticky1Tooltip when sticky 1 is in ShowLeft.
            _stikyPosition1.StateMachine.SendEvent(@"offLeft");
        }

        /// <summary>
        /// Change state to <see cref="States.Default"/>
        /// </summary>
        public void StikyPosition1_Default()
        {
            // The first sticky reset that OnInitialize sends, before the lookup tables exist.
            _stikyPosition1.StateMachine.SendEvent(@"default");
        }

        /// <summary>
        /// Finds every node by id, walking down from the scene object: the race machine, then race
        /// and swipe content, then the per-position children. Each lookup searches under a node
        /// found by an earlier line, so these assignments cannot be reordered freely.
        /// base.InitializeComponents runs after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            // The only lookup made on _sceneObject; all others search under nodes found here or
            // below.
            _raceMachine = _sceneObject.FindById<ControlNode>(@"raceMachine");
            _swipeArea = _raceMachine.FindById<WidgetNode>(@"swipeArea");
            _race = _raceMachine.FindById<ContainerNode>(@"race");
            // Found under _race here, before SetupScrollArea moves it into the scroll area.
            _swipeContent = _race.FindById<ContainerNode>(@"swipeContent");
            _rankPosition5 = _race.FindById<ContainerNode>(@"rankPosition5");
            _rankPosition4 = _race.FindById<ContainerNode>(@"rankPosition4");
            _rankPosition3 = _race.FindById<ContainerNode>(@"rankPosition3");
            _rankPosition2 = _race.FindById<ContainerNode>(@"rankPosition2");
            _rankPosition1 = _race.FindById<ContainerNode>(@"rankPosition1");
            _stikyPosition5 = _race.FindById<ControlNode>(@"stikyPosition5");
            _stikyPosition4 = _race.FindById<ControlNode>(@"stikyPosition4");
            _stikyPosition3 = _race.FindById<ControlNode>(@"stikyPosition3");
            _stikyPosition2 = _race.FindById<ControlNode>(@"stikyPosition2");
            _stikyPosition1 = _race.FindById<ControlNode>(@"stikyPosition1");
            // Searched under _swipeContent, so the map and ship holders are children of the
            // scrolling content.
            _map = _swipeContent.FindById<SpriteNode>(@"map");
            _ship5Holder = _swipeContent.FindById<ContainerNode>(@"ship5Holder");
            _ship4Holder = _swipeContent.FindById<ContainerNode>(@"ship4Holder");
            _ship3Holder = _swipeContent.FindById<ContainerNode>(@"ship3Holder");
            _ship2Holder = _swipeContent.FindById<ContainerNode>(@"ship2Holder");
            _ship1Holder = _swipeContent.FindById<ContainerNode>(@"ship1Holder");
            // The same id rankStates is searched under each position container, which is why each
            // search starts from a different _rankPositionN.
            _rankPosition5rankStates = _rankPosition5.FindById<ControlNode>(@"rankStates");
            _rankPosition4rankStates = _rankPosition4.FindById<ControlNode>(@"rankStates");
            _rankPosition3rankStates = _rankPosition3.FindById<ControlNode>(@"rankStates");
            _rankPosition2rankStates = _rankPosition2.FindById<ControlNode>(@"rankStates");
            _rankPosition1rankStates = _rankPosition1.FindById<ControlNode>(@"rankStates");
            _rankPosition5badgeStates = _rankPosition5.FindById<ControlNode>(@"badgeStates");
            _rankPosition4badgeStates = _rankPosition4.FindById<ControlNode>(@"badgeStates");
            _rankPosition3badgeStates = _rankPosition3.FindById<ControlNode>(@"badgeStates");
            _rankPosition2badgeStates = _rankPosition2.FindById<ControlNode>(@"badgeStates");
            _rankPosition1badgeStates = _rankPosition1.FindById<ControlNode>(@"badgeStates");
            // textAmount is found under each sticky node; ItemStickyScoreAmount writes to these.
            _stikyPosition5textAmount = _stikyPosition5.FindById<BitmapTextNode>(@"textAmount");
            _stikyPosition4textAmount = _stikyPosition4.FindById<BitmapTextNode>(@"textAmount");
            _stikyPosition3textAmount = _stikyPosition3.FindById<BitmapTextNode>(@"textAmount");
            _stikyPosition2textAmount = _stikyPosition2.FindById<BitmapTextNode>(@"textAmount");
            _stikyPosition1textAmount = _stikyPosition1.FindById<BitmapTextNode>(@"textAmount");
            // holderBadgeRank is searched under badgeStates, so these lookups must follow the
            // badgeStates assignments above.
            _rankPosition5badgeStatesholderBadgeRank = _rankPosition5badgeStates.FindById<ContainerNode>(@"holderBadgeRank");
            _rankPosition4badgeStatesholderBadgeRank = _rankPosition4badgeStates.FindById<ContainerNode>(@"holderBadgeRank");
            _rankPosition3badgeStatesholderBadgeRank = _rankPosition3badgeStates.FindById<ContainerNode>(@"holderBadgeRank");
            _rankPosition2badgeStatesholderBadgeRank = _rankPosition2badgeStates.FindById<ContainerNode>(@"holderBadgeRank");
            _rankPosition1badgeStatesholderBadgeRank = _rankPosition1badgeStates.FindById<ContainerNode>(@"holderBadgeRank");
            // The base runs last, after every field above is assigned.
            base.InitializeComponents();
        }
    }
}
