/*
 * Renders a milestone reward tooltip with up to two lines of rewards. InitializeComponents walks a
 * nested chain of nodes, from rewardsLines to tooltipMilestoneStates to tooltipStates, and finds
 * the two layout groups and the points text inside the last of these. Callers fill
 * RewardsFirstLine and RewardsSecondLine, choose one or two lines with SetLinesCount and choose
 * one of four looks with SetTooltipState. Show and Hide animate the tooltip, each by sending a
 * single event to its own state node.
 */
namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.BingePage
{
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;
    using Monosyne.Scene.V3.Layout;

    using SceneObject = Monosyne.Scene.V3.ControlNode;

    [NotUniquePerMoment(4)]
    [SceneResource("QuestCenter/BingePage/tooltipPrime.object")]
    public class QuestCenterMilestonePrimeTooltipUiControl : UiControl, IQuestCenterMilestoneRewardTooltip
    {
        /// <summary>
        /// Event names for the three state nodes; the methods below send matching literals rather
        /// than these constants.
        /// </summary>
        public static class States
        {
            public const string One = "one";
            public const string Two = "two";
            public const string Intro = "intro";
            public const string Outro = "outro";
            public const string Default = "default";
            public const string AchievedOn = "achieved_on";
            public const string NotAchievedOn = "not_achieved_on";
            public const string AchievedOff = "achieved_off";
            public const string NotAchievedOff = "not_achieved_off";
            
        }
        

        protected ControlNode _rewardsLines;

        protected ControlNode _tooltipMilestoneStates;

        protected ControlNode _tooltipStates;

        protected LinearLayoutGroupNode _rewardItemsHolder;

        protected LinearLayoutGroupNode _rewardItemsHolder2;

        protected BitmapTextNode _pointsLeftTxt;

        /// <summary>
        /// These properties expose the layout groups so that items can be added from outside; both
        /// are null until InitializeComponents runs.
        /// </summary>
        public LinearLayoutGroupNode RewardsFirstLine => _rewardItemsHolder;
        public LinearLayoutGroupNode RewardsSecondLine => _rewardItemsHolder2;

        public QuestCenterMilestonePrimeTooltipUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void SetLeftPoints(int pointsLeft)
        {
            _pointsLeftTxt.TextRenderer.Text = pointsLeft.ToString();
        }

        /// <summary>
        /// true sends two and false sends one. The flag does not touch either layout group, so
        /// items already in the second line are not removed when one line is chosen.
        /// </summary>
        public void SetLinesCount(bool isSecondLineNeeded)
        {
            if (isSecondLineNeeded)
            {
                RewardsLines_Two();
            }
            else
            {
                RewardsLines_One();
            }
        }

        /// <summary>
        /// Picks one of four states. When the milestone is reached, isPrimeActive or isCompleted
        /// gives achieved_on, and otherwise achieved_off. When it is not reached, isCompleted is
        /// ignored and isPrimeActive alone picks not_achieved_on or not_achieved_off. For example,
        /// reached=true, prime=false, completed=true gives achieved_on, while reached=false,
        /// prime=false, completed=true gives not_achieved_off. The default state is never sent from
        /// here.
        /// </summary>
        public void SetTooltipState(bool isReached, bool isPrimeActive, bool isCompleted)
        {
            if (isReached)
            {
                if (isPrimeActive || isCompleted)
                {
                    TooltipStates_AchievedOn();
                }
                else
                {
                    TooltipStates_AchievedOff();
                }
            }
            else
            {
                if (isPrimeActive)
                {
                    TooltipStates_NotAchievedOn();
                }
                else
                {
                    TooltipStates_NotAchievedOff();
                }
            }
        }

        public void Show() => TooltipMilestoneStates_Intro();

        public void Hide() => TooltipMilestoneStates_Outro();

        public void RewardsLines_One()
        {
            _rewardsLines.StateMachine.SendEvent("one");
        }

        public void RewardsLines_Two()
        {
            _rewardsLines.StateMachine.SendEvent("two");
        }

        public void TooltipMilestoneStates_Intro()
        {
            _tooltipMilestoneStates.StateMachine.SendEvent("intro");
        }

        public void TooltipMilestoneStates_Outro()
        {
            _tooltipMilestoneStates.StateMachine.SendEvent("outro");
        }

        public void TooltipStates_Default()
        {
            _tooltipStates.StateMachine.SendEvent("default");
        }

        public void TooltipStates_AchievedOn()
        {
            _tooltipStates.StateMachine.SendEvent("achieved_on");
        }

        public void TooltipStates_NotAchievedOn()
        {
            _tooltipStates.StateMachine.SendEvent("not_achieved_on");
        }

        public void TooltipStates_AchievedOff()
        {
            _tooltipStates.StateMachine.SendEvent("achieved_off");
        }

        public void TooltipStates_NotAchievedOff()
        {
            _tooltipStates.StateMachine.SendEvent("not_achieved_off");
        }

        protected override void InitializeComponents()
        {
            // Each lookup searches inside the node found just before it, so the order of these
            // lines must be kept.
            _rewardsLines = _sceneObject.FindById<ControlNode>("rewardsLines");
            _tooltipMilestoneStates = _rewardsLines.FindById<ControlNode>("tooltipMilestoneStates");
            _tooltipStates = _tooltipMilestoneStates.FindById<ControlNode>("tooltipStates");
            _rewardItemsHolder = _tooltipStates.FindById<LinearLayoutGroupNode>("rewardItemsHolder");
            _rewardItemsHolder2 = _tooltipStates.FindById<LinearLayoutGroupNode>("rewardItemsHolder2");
            _pointsLeftTxt = _tooltipStates.FindById<BitmapTextNode>("pointsLeftTxt");

            base.InitializeComponents();
        }
    }

}
