/*
 * A scene-bound control for one banner milestone. InitializeComponents looks up its nodes in the
 * milestone.object resource, and the control changes its look only by sending named events to
 * those nodes' state machines. Callers choose the normal or final type, set the target amount and
 * pass a LegionsMilestoneState. A dictionary built in OnInitialize turns that state into exactly
 * one milestone-UI event. Button events are forwarded to the scene buttons. ShowRewardsTooltip
 * refills a layout group with reward icons and then opens the tooltip. Every node field stays null
 * until InitializeComponents has resolved it.
 */
using System;
using System.Collections.Generic;
using ZALVETIA.Common.UI.Model.Legions.Enums;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Components.Add;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Legions.Banner
{
    /// <summary>
    /// Every id searched for in InitializeComponents has to exist in this scene resource, or the
    /// matching field is left unresolved.
    /// </summary>
    [SceneResource("Legions/Banner/milestone.object")]
    [NotUniquePerMoment(4)]
    public class LegionsBannerMilestoneUiControl : UiControl
    {
        public static class States
        {
            public const string Default = "default";
            public const string Active = "active";
            public const string Hide = "hide";
            public const string Final = "final";
            public const string Show = "show";
            public const string Empty = "empty";
            public const string TargetAmount = "target_amount";
            public const string ClaimButton = "claim_button";
            public const string Completed = "completed";
            public const string NoEligible = "no_eligible";
            public const string Up = "up";
            public const string Static = "static";
            public const string RewardInfoLeft = "reward_info_left";
            public const string RewardInfoRight = "reward_info_right";
        }

        /// <summary>
        /// This map is filled in OnInitialize, and SetMilestoneState depends on it. States not
        /// listed here have no action.
        /// </summary>
        private IDictionary<LegionsMilestoneState, Action> _milestoneStates;

        #region nodes

        protected ControlNode _milestone;
        protected ControlNode _ui;
        protected ContainerNode _milestoneBackHolder;
        protected ContainerNode _milestoneMiddleHolder;
        protected ContainerNode _milestoneBottom;
        protected ContainerNode _milestoneTop;
        protected ControlNode _milestoneUi;
        protected ControlNode _milestoneInfoTooltip;
        protected ContainerNode _milestoneUiTargetAmountBgHolder;
        protected BitmapTextNode _targetAmountTxt;
        protected ButtonNode _milestoneInfoBtn;
        protected ButtonNode _claimBtn;
        protected ContainerNode _completedMarkHolder;
        protected ContainerNode _noEligibleMarkHolder;
        protected ControlNode _content;
        protected ContainerNode _milestoneBottommilestoneFrontHolder;
        protected ContainerNode _milestoneTopmilestoneFrontHolder;
        protected ColorCorrectionNode _claimBtnBgHolder;
        protected ContainerNode _rewardInfoTooltipHolder;
        protected ContainerNode _rewardInfoTooltipTitleHolder;
        protected BitmapTextNode _rewardInfoDeltaText;
        protected ContainerNode _tooltipItemImgHolder;
        protected ButtonNode _closeTooltipBtn;
        protected LinearLayoutGroupNode _rewardItemsHolder;

        #endregion

        #region properties

        /// <summary>
        /// This starts as NotActive and changes only when SetMilestoneState finds a mapping.
        /// SetCompletedState changes the look but leaves this value as it was.
        /// </summary>
        public LegionsMilestoneState CurrentState { get; private set; } = LegionsMilestoneState.NotActive;
        /// <summary>
        /// These holders let callers attach art or effects at fixed spots in the scene without
        /// reaching into the node tree.
        /// </summary>
        public ContainerNode TopFrontHolder => _milestoneTopmilestoneFrontHolder;
        public ContainerNode BottomFrontHolder => _milestoneBottommilestoneFrontHolder;
        public ContainerNode BackHolder => _milestoneBackHolder;
        public ContainerNode MiddleHolder => _milestoneMiddleHolder;
        public ContainerNode AmountHolder => _milestoneUiTargetAmountBgHolder;
        public ContainerNode RewardInfoTooltipHolder => _rewardInfoTooltipHolder;
        public ContainerNode RewardInfoTooltipTitleHolder => _rewardInfoTooltipTitleHolder;
        /// <summary>
        /// The claim button background is a ColorCorrectionNode, exposed here through its
        /// ContainerNode base type.
        /// </summary>
        public ContainerNode ClaimButtonHolder => _claimBtnBgHolder;
        public ContainerNode CompletedMarkHolder => _completedMarkHolder;
        public ContainerNode NoEligibleMarkHolder => _noEligibleMarkHolder;
        public ContainerNode TooltipItemImgHolder => _tooltipItemImgHolder;

        #endregion

        #region events

        /// <summary>
        /// Subscribing goes straight to the scene button's own event, so it works only after
        /// InitializeComponents has found the button. The control keeps no handler list of its own.
        /// </summary>
        public event Action MilestoneClicked
        {
            add { _milestoneInfoBtn.Clicked += value; }
            remove { _milestoneInfoBtn.Clicked -= value; }
        }

        /// <summary>
        /// This works the same way as MilestoneClicked, but for the claim button.
        /// </summary>
        public event Action ClaimButtonClicked
        {
            add { _claimBtn.Clicked += value; }
            remove { _claimBtn.Clicked -= value; }
        }
        #endregion

        public LegionsBannerMilestoneUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        #region Methods

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // NotActive and Target both show the target amount. Reached shows the claim button,
            // Collected the completed mark and NotEligible the no-eligible mark.
            _milestoneStates = new Dictionary<LegionsMilestoneState, Action>
            {
                {LegionsMilestoneState.Target, MilestoneUi_TargetAmount},
                {LegionsMilestoneState.NotActive, MilestoneUi_TargetAmount},
                {LegionsMilestoneState.Collected, MilestoneUi_Completed},
                {LegionsMilestoneState.NotEligible, MilestoneUi_NoEligible},
                {LegionsMilestoneState.Reached, MilestoneUi_ClaimButton}
            };
        }

        public void Show()
        {
            Ui_Show();
        }


        public void SetNormalType()
        {
            Milestone_Active();
        }

        public void SetFinalType()
        {
            Milestone_Final();
        }

        /// <summary>
        /// The target is drawn through the ToCommaSeparatedString extension, unlike the reward
        /// delta text, which uses plain ToString.
        /// </summary>
        public void SetTargetAmount(long target)
        {
            _targetAmountTxt.TextRenderer.Text = target.ToCommaSeparatedString();
        }

        public void SetCompletedState()
        {
            MilestoneUi_Completed();
        }

        public bool TooltipIsShown()
        {
            // The tooltip counts as visible in either the show or the static state. The default
            // state, which HideTooltip sends, counts as hidden.
            return _milestoneInfoTooltip.IsInState(States.Show) || _milestoneInfoTooltip.IsInState(States.Static);
        }

        public void HideTooltip()
        {
            MilestoneInfoTooltip_Default();
        }

        public void SetMilestoneState(LegionsMilestoneState state)
        {
            Action milestoneMachineState;

            // For an unmapped state both the display and CurrentState stay unchanged. CurrentState
            // is written only after the action has run.
            if (_milestoneStates.TryGetValue(state, out milestoneMachineState))
            {
                milestoneMachineState();
                CurrentState = state;
            }
        }

        public void ShowRewardsTooltip(long scoreToGetLeft, IList<LayoutElementUiControlBase> rewardIcons)
        {
            // With no icons nothing changes, so any earlier tooltip contents and state remain as
            // they were.
            if (rewardIcons.IsNullOrEmpty()) return;

            // The previous icons are removed first, so repeated calls replace the row instead of
            // appending to it.
            _rewardItemsHolder.RemoveAllChildren();

            foreach (var icon in rewardIcons)
            {
                _rewardItemsHolder.AddLayoutElementAsChild(icon);
            }

            // The remaining score is written as a plain number with no grouping, for example 12500
            // stays "12500".
            _rewardInfoDeltaText.TextRenderer.Text = scoreToGetLeft.ToString();
            // The content is switched to its left-side layout before the tooltip is shown. The
            // right-side variant is never chosen by this method.
            Content_RewardInfoLeft();
            MilestoneInfoTooltip_Show();
        }
        #endregion

        #region autogenerated

        /// <summary>
        /// Each method in this region sends one literal event string to one node's state machine.
        /// The strings match the States constants.
        /// </summary>
        public void Milestone_Default()
        {
            _milestone.StateMachine.SendEvent("default");
        }
        public void Milestone_Active()
        {
            _milestone.StateMachine.SendEvent("active");
        }
        public void Milestone_Hide()
        {
            _milestone.StateMachine.SendEvent("hide");
        }
        public void Milestone_Final()
        {
            _milestone.StateMachine.SendEvent("final");
        }
        public void Ui_Default()
        {
            _ui.StateMachine.SendEvent("default");
        }
        public void Ui_Show()
        {
            _ui.StateMachine.SendEvent("show");
        }
        public void Ui_Hide()
        {
            _ui.StateMachine.SendEvent("hide");
        }
        public void MilestoneUi_Empty()
        {
            _milestoneUi.StateMachine.SendEvent("empty");
        }
        public void MilestoneUi_TargetAmount()
        {
            _milestoneUi.StateMachine.SendEvent("target_amount");
        }
        public void MilestoneUi_ClaimButton()
        {
            _milestoneUi.StateMachine.SendEvent("claim_button");
        }
        public void MilestoneUi_Completed()
        {
            _milestoneUi.StateMachine.SendEvent("completed");
        }
        public void MilestoneUi_NoEligible()
        {
            _milestoneUi.StateMachine.SendEvent("no_eligible");
        }
        public void MilestoneInfoBtn_Up()
        {
            _milestoneInfoBtn.StateMachine.SendEvent("up");
        }
        public void ClaimBtn_Up()
        {
            _claimBtn.StateMachine.SendEvent("up");
        }
        public void MilestoneInfoTooltip_Default()
        {
            _milestoneInfoTooltip.StateMachine.SendEvent("default");
        }
        public void MilestoneInfoTooltip_Show()
        {
            _milestoneInfoTooltip.StateMachine.SendEvent("show");
        }
        public void MilestoneInfoTooltip_Static()
        {
            _milestoneInfoTooltip.StateMachine.SendEvent("static");
        }
        public void Content_RewardInfoLeft()
        {
            _content.StateMachine.SendEvent("reward_info_left");
        }
        public void Content_RewardInfoRight()
        {
            _content.StateMachine.SendEvent("reward_info_right");
        }
        public void CloseTooltipBtn_Up()
        {
            _closeTooltipBtn.StateMachine.SendEvent("up");
        }
        /// <summary>
        /// Parents are looked up before their children, because each child is searched for under an
        /// already resolved parent. The two front holders share the id "milestoneFrontHolder" and
        /// are told apart only by searching under milestoneBottom or milestoneTop. The base
        /// initialization runs after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _milestone = _sceneObject.FindById<ControlNode>("milestone");
            _ui = _sceneObject.FindById<ControlNode>("ui");
            _milestoneBackHolder = _milestone.FindById<ContainerNode>("milestoneBackHolder");
            _milestoneMiddleHolder = _milestone.FindById<ContainerNode>("milestoneMiddleHolder");
            _milestoneBottom = _milestone.FindById<ContainerNode>("milestoneBottom");
            _milestoneTop = _milestone.FindById<ContainerNode>("milestoneTop");
            _milestoneUi = _ui.FindById<ControlNode>("milestoneUi");
            _milestoneInfoTooltip = _ui.FindById<ControlNode>("milestoneInfoTooltip");
            _milestoneUiTargetAmountBgHolder = _milestoneUi.FindById<ContainerNode>("milestoneUiTargetAmountBgHolder");
            _targetAmountTxt = _milestoneUi.FindById<BitmapTextNode>("targetAmountTxt");
            _milestoneInfoBtn = _milestoneUi.FindById<ButtonNode>("milestoneInfoBtn");
            _claimBtn = _milestoneUi.FindById<ButtonNode>("claimBtn");
            _completedMarkHolder = _milestoneUi.FindById<ContainerNode>("completedMarkHolder");
            _noEligibleMarkHolder = _milestoneUi.FindById<ContainerNode>("noEligibleMarkHolder");
            _content = _milestoneInfoTooltip.FindById<ControlNode>("content");
            _milestoneBottommilestoneFrontHolder = _milestoneBottom.FindById<ContainerNode>("milestoneFrontHolder");
            _milestoneTopmilestoneFrontHolder = _milestoneTop.FindById<ContainerNode>("milestoneFrontHolder");
            _claimBtnBgHolder = _claimBtn.FindById<ColorCorrectionNode>("claimBtnBgHolder");
            _rewardInfoTooltipHolder = _content.FindById<ContainerNode>("rewardInfoTooltipHolder");
            _rewardInfoTooltipTitleHolder = _content.FindById<ContainerNode>("rewardInfoTooltipTitleHolder");
            _rewardInfoDeltaText = _content.FindById<BitmapTextNode>("rewardInfoDeltaText");
            _tooltipItemImgHolder = _content.FindById<ContainerNode>("tooltipItemImgHolder");
            _closeTooltipBtn = _content.FindById<ButtonNode>("closeTooltipBtn");
            _rewardItemsHolder = _content.FindById<LinearLayoutGroupNode>("rewardItemsHolder");
            base.InitializeComponents();
        }
        #endregion
    }
}
