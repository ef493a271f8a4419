/*
 * Binds a popup scene to a view class. InitializeComponents looks up named nodes in the loaded
 * scene tree and stores them in fields. Almost every public method then sends one fixed event
 * string to one of those nodes' state machines. SetRewards is the exception: it picks a prize line
 * and its background by a place suffix, switches the background to a state named after the reward
 * count, and appends the reward controls to the line. Clicks on the close button reach callers
 * through CloseClicked, which is subscribed in OnInitialize and needs _buttonClose to be already
 * assigned.
 */
namespace ZALVETIA.Common.UI.UserInterface.Legions2
{
    using System;
    using System.Collections.Generic;
    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using ZALVETIA.Common.UI.UserInterface.Popups;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    /// <summary>
    /// Names the scene resource this class is bound to; every id passed to FindById below refers to
    /// a node in that scene.
    /// </summary>
    [SceneResource("Legions2/ChestsRankPopup/scene.object")]
    public class Legions2ChestsRankPopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Event names sent to node state machines; each value must match an event name defined in
        /// the scene's state machines exactly, spelling included.
        /// </summary>
        public static class States
        {
            public const string Show = "show";
            public const string Outro = "outro";
            public const string Hide = "hide";
            public const string HideBubble = "hideBubble";
            public const string ShowBubble = "showBubble";
            public const string N4rewards = "4rewards";
            public const string N4rewardasStatic = "4rewardasStatic";
            public const string N3rewards = "3rewards";
            public const string N3rewardasStatic = "3rewardasStatic";
            public const string ShowTxt = "showTxt";
            public const string HideTxt = "hideTxt";
            public const string Up = "up";
        }

        /// <summary>
        /// Formatted with the place argument of SetRewards: place "2" gives "prizeLine2", and
        /// BgRewardsPattern gives "bgRewards2".
        /// </summary>
        private const string PrizeLinePattern = "prizeLine{0}";
        private const string BgRewardsPattern = "bgRewards{0}";
        /// <summary>
        /// Formatted with the reward count: 3 rewards give "3rewards", the same string as
        /// States.N3rewards.
        /// </summary>
        private const string BgRewardsStatePattern = "{0}rewards";

        /// <summary>
        /// Root control of the popup; every other field is found either under it or under one of
        /// its descendants.
        /// </summary>
        protected ControlNode _popup;
        protected ContainerNode _mainBgHolder;
        protected ContainerNode _middleBgHolder;
        protected ContainerNode _columBgHolder;
        protected ContainerNode _dimmerBgHolder;
        protected ContainerNode _chest_0;
        protected ContainerNode _chest_1;
        protected ContainerNode _chest_2_mc;
        protected ControlNode _footerTxt;
        protected ButtonNode _buttonClose;
        protected ContainerNode _topTxt;
        protected SpriteNode _colum1Holder;
        protected ContainerNode _chest_0_mc;
        protected ContainerNode _chest_1_mc;
        protected ControlNode _chatBubbleStates3;
        protected LinearLayoutGroupNode _prizeLine3;
        protected ContainerNode _bgBottomTxt;
        protected ContainerNode _bottomTxt;
        protected ContainerNode _closeUpHolder;
        protected ContainerNode _closeHoverHolder;
        protected ContainerNode _closeDownHolder;
        protected ControlNode _chatBubbleStates;
        protected LinearLayoutGroupNode _prizeLine1;
        protected ControlNode _bgRewards1;
        protected ControlNode _chatBubbleStates2;
        protected LinearLayoutGroupNode _prizeLine2;
        protected ControlNode _bgRewards3;
        /// <summary>
        /// Looked up with id "bgRewards1" under _chatBubbleStates, while _bgRewards1 uses the same
        /// id under _chest_0_mc; the two fields come from different search roots.
        /// </summary>
        protected ControlNode _chatBubbleStatesbgRewards1;
        protected ControlNode _bgRewards2;

        /// <summary>
        /// Raised with no arguments each time the close button reports a click.
        /// </summary>
        public event Action CloseClicked;

        /// <summary>
        /// These read-only accessors expose nodes found in InitializeComponents; they return null
        /// until that lookup has run.
        /// </summary>
        public ContainerNode CloseUpHolder
        {
            get { return _closeUpHolder; }
        }
        public ContainerNode CloseDownHolder
        {
            get { return _closeDownHolder; }
        }
        public ContainerNode CloseHoverHolder
        {
            get { return _closeHoverHolder; }
        }
        public ContainerNode MainBgHolder
        {
            get { return _mainBgHolder; }
        }
        public ContainerNode MiddleBgHolder
        {
            get { return _middleBgHolder; }
        }
        public ContainerNode ColumBgHolder
        {
            get { return _columBgHolder; }
        }
        public ContainerNode DimmerBgHolder
        {
            get { return _dimmerBgHolder; }
        }
        public ContainerNode BgBottomTxt
        {
            get { return _bgBottomTxt; }
        }
        public ContainerNode BottomTxt
        {
            get { return _bottomTxt; }
        }
        public ContainerNode TopTxt
        {
            get { return _topTxt; }
        }

        /// <summary>
        /// Only passes the node to the base class; field lookups happen later, in
        /// InitializeComponents.
        /// </summary>
        public Legions2ChestsRankPopup(ContainerNode node)
            : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _buttonClose.Clicked += ButtonCloseOnClicked;
        }

        private void ButtonCloseOnClicked()
        {
            // With no subscribers, the click is ignored.
            CloseClicked?.Invoke();
        }

        /// <summary>
        /// Shows a list of reward controls on the prize line whose id ends in place, and sizes its
        /// background through a count-based state.
        /// </summary>
        public void SetRewards(IList<LayoutElementUiControlBase> rewardIconsList, string place)
        {
            // A null or empty list returns before any lookup, so the background state and the
            // prize line stay as they were.
            if (rewardIconsList.IsNullOrEmpty())
                return;

            // Both ids are searched from _popup rather than taken from the per-chest fields, so
            // any place string whose formatted id exists in the scene works.
            var parentNode = _popup.FindById<LinearLayoutGroupNode>(string.Format(PrizeLinePattern, place));
            var stateNode = _popup.FindById<ControlNode>(string.Format(BgRewardsPattern, place));

            // If either node is missing, nothing changes: no state event is posted and no reward
            // is added.
            if (parentNode == null || stateNode == null)
                return;
            
            // The state name comes from the count alone: 4 rewards post "4rewards". Counts other
            // than 3 or 4 produce names that States does not declare.
            stateNode.PostStateMachineEvent(string.Format(BgRewardsStatePattern, rewardIconsList.Count));
            
            // Rewards are appended in list order; this method does not clear the line first, so a
            // second call adds to the children already there.
            foreach (var reward in rewardIconsList)
            {
                parentNode.AddLayoutElementAsChild(reward);
            }
        }
        
        /// <summary>
        /// Each wrapper from here on sends one States constant to the node named before the
        /// underscore in the method name.
        /// </summary>
        public void Popup_Show()
        {
            _popup.StateMachine.SendEvent(States.Show);
        }

        public void Popup_Outro()
        {
            _popup.StateMachine.SendEvent(States.Outro);
        }

        public void Popup_Hide()
        {
            _popup.StateMachine.SendEvent(States.Hide);
        }

        /// <summary>
        /// Bubble events for the first chest's bubble node, found under _chest_0_mc.
        /// </summary>
        public void ChatBubbleStates_HideBubble()
        {
            _chatBubbleStates.StateMachine.SendEvent(States.HideBubble);
        }

        public void ChatBubbleStates_ShowBubble()
        {
            _chatBubbleStates.StateMachine.SendEvent(States.ShowBubble);
        }

        /// <summary>
        /// Targets the node found under _chatBubbleStates, not the _bgRewards1 field.
        /// </summary>
        public void ChatBubbleStatesbgRewards1_4rewards()
        {
            _chatBubbleStatesbgRewards1.StateMachine.SendEvent(States.N4rewards);
        }

        public void ChatBubbleStatesbgRewards1_4rewardasStatic()
        {
            _chatBubbleStatesbgRewards1.StateMachine.SendEvent(States.N4rewardasStatic);
        }

        public void ChatBubbleStatesbgRewards1_3rewards()
        {
            _chatBubbleStatesbgRewards1.StateMachine.SendEvent(States.N3rewards);
        }

        public void ChatBubbleStatesbgRewards1_3rewardasStatic()
        {
            _chatBubbleStatesbgRewards1.StateMachine.SendEvent(States.N3rewardasStatic);
        }

        /// <summary>
        /// Targets _bgRewards1, found directly under _chest_0_mc.
        /// </summary>
        public void BgRewards1_4rewards()
        {
            _bgRewards1.StateMachine.SendEvent(States.N4rewards);
        }

        public void BgRewards1_4rewardasStatic()
        {
            _bgRewards1.StateMachine.SendEvent(States.N4rewardasStatic);
        }

        public void BgRewards1_3rewards()
        {
            _bgRewards1.StateMachine.SendEvent(States.N3rewards);
        }

        public void BgRewards1_3rewardasStatic()
        {
            _bgRewards1.StateMachine.SendEvent(States.N3rewardasStatic);
        }

        /// <summary>
        /// Bubble events for the node found under _chest_1_mc.
        /// </summary>
        public void ChatBubbleStates2_HideBubble()
        {
            _chatBubbleStates2.StateMachine.SendEvent(States.HideBubble);
        }

        public void ChatBubbleStates2_ShowBubble()
        {
            _chatBubbleStates2.StateMachine.SendEvent(States.ShowBubble);
        }

        /// <summary>
        /// _bgRewards2 lives inside _chatBubbleStates2, so these states apply within that bubble.
        /// </summary>
        public void BgRewards2_4rewards()
        {
            _bgRewards2.StateMachine.SendEvent(States.N4rewards);
        }

        public void BgRewards2_4rewardasStatic()
        {
            _bgRewards2.StateMachine.SendEvent(States.N4rewardasStatic);
        }

        public void BgRewards2_3rewards()
        {
            _bgRewards2.StateMachine.SendEvent(States.N3rewards);
        }

        public void BgRewards2_3rewardasStatic()
        {
            _bgRewards2.StateMachine.SendEvent(States.N3rewardasStatic);
        }

        /// <summary>
        /// Bubble events for the node found under _chest_2_mc.
        /// </summary>
        public void ChatBubbleStates3_HideBubble()
        {
            _chatBubbleStates3.StateMachine.SendEvent(States.HideBubble);
        }

        public void ChatBubbleStates3_ShowBubble()
        {
            _chatBubbleStates3.StateMachine.SendEvent(States.ShowBubble);
        }

        /// <summary>
        /// _bgRewards3 lives inside _chatBubbleStates3.
        /// </summary>
        public void BgRewards3_4rewards()
        {
            _bgRewards3.StateMachine.SendEvent(States.N4rewards);
        }

        public void BgRewards3_4rewardasStatic()
        {
            _bgRewards3.StateMachine.SendEvent(States.N4rewardasStatic);
        }

        public void BgRewards3_3rewards()
        {
            _bgRewards3.StateMachine.SendEvent(States.N3rewards);
        }

        public void BgRewards3_3rewardasStatic()
        {
            _bgRewards3.StateMachine.SendEvent(States.N3rewardasStatic);
        }

        /// <summary>
        /// Footer text states; the footer node holds bgBottomTxt and bottomTxt.
        /// </summary>
        public void FooterTxt_ShowTxt()
        {
            _footerTxt.StateMachine.SendEvent(States.ShowTxt);
        }

        public void FooterTxt_HideTxt()
        {
            _footerTxt.StateMachine.SendEvent(States.HideTxt);
        }

        /// <summary>
        /// Sends "up" straight to the button's own state machine.
        /// </summary>
        public void ButtonClose_Up()
        {
            _buttonClose.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Each lookup searches under a node assigned by an earlier line, so the order matters:
        /// chests and footer come before their children, and the bubble nodes come before the
        /// bgRewards nodes inside them.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _mainBgHolder = _popup.FindById<ContainerNode>("mainBgHolder");
            _middleBgHolder = _popup.FindById<ContainerNode>("middleBgHolder");
            _columBgHolder = _popup.FindById<ContainerNode>("columBgHolder");
            _dimmerBgHolder = _popup.FindById<ContainerNode>("dimmerBgHolder");
            _chest_0 = _popup.FindById<ContainerNode>("chest_0");
            _chest_1 = _popup.FindById<ContainerNode>("chest_1");
            _chest_2_mc = _popup.FindById<ContainerNode>("chest_2_mc");
            _footerTxt = _popup.FindById<ControlNode>("footerTxt");
            _buttonClose = _popup.FindById<ButtonNode>("buttonClose");
            _topTxt = _popup.FindById<ContainerNode>("topTxt");
            // Unlike the other holders, this one is typed as SpriteNode.
            _colum1Holder = _chest_0.FindById<SpriteNode>("colum1Holder");
            _chest_0_mc = _chest_0.FindById<ContainerNode>("chest_0_mc");
            _chest_1_mc = _chest_1.FindById<ContainerNode>("chest_1_mc");
            _chatBubbleStates3 = _chest_2_mc.FindById<ControlNode>("chatBubbleStates3");
            _prizeLine3 = _chest_2_mc.FindById<LinearLayoutGroupNode>("prizeLine3");
            _bgBottomTxt = _footerTxt.FindById<ContainerNode>("bgBottomTxt");
            _bottomTxt = _footerTxt.FindById<ContainerNode>("bottomTxt");
            _closeUpHolder = _buttonClose.FindById<ContainerNode>("closeUpHolder");
            _closeHoverHolder = _buttonClose.FindById<ContainerNode>("closeHoverHolder");
            _closeDownHolder = _buttonClose.FindById<ContainerNode>("closeDownHolder");
            _chatBubbleStates = _chest_0_mc.FindById<ControlNode>("chatBubbleStates");
            _prizeLine1 = _chest_0_mc.FindById<LinearLayoutGroupNode>("prizeLine1");
            _bgRewards1 = _chest_0_mc.FindById<ControlNode>("bgRewards1");
            _chatBubbleStates2 = _chest_1_mc.FindById<ControlNode>("chatBubbleStates2");
            _prizeLine2 = _chest_1_mc.FindById<LinearLayoutGroupNode>("prizeLine2");
            // Needs _chatBubbleStates3 from the earlier lookup on _chest_2_mc.
            _bgRewards3 = _chatBubbleStates3.FindById<ControlNode>("bgRewards3");
            _chatBubbleStatesbgRewards1 = _chatBubbleStates.FindById<ControlNode>("bgRewards1");
            _bgRewards2 = _chatBubbleStates2.FindById<ControlNode>("bgRewards2");
            // The base implementation runs only after every field above is assigned.
            base.InitializeComponents();
        }
    }
}
