using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.TopPanel
{
    /// <summary>
    /// Represents a UI control for the promotional tooltip of the XP bar.
    /// </summary>
    [SceneResource("LobbyCustomization/Top/xpBarPromoTooltip.object", AsyncStates.None)]
    public class XpBarV2PromoTooltipUiControl : UiControl
    {
        protected ControlNode _tooltipStates;
        protected ControlNode _promoTooltipStates;
        protected LinearLayoutGroupNode _tooltipTipPosition;
        protected BitmapTextNode _rewardMultiplierTxt;
        protected BitmapTextNode _txtEndingIn;
        protected ContainerNode _timerHolder;

        public ContainerNode TimerHolder => _timerHolder;

        public XpBarV2PromoTooltipUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        #region States

        /// <summary>
        ///     `empty` state the default state thus the tooltip is hidden.
        ///
        ///     `show` state occurs when the XP bar perks tooltip is shown.
        ///
        ///     `hide` state - It occurs when the XP bar map gets minimized.
        ///
        ///     `free_xp` state occurs when the buyXPCoins promotion lands and the mini tooltip to be shown.
        ///
        ///     `max_bet` state occurs when the buyMaxBet promotion lands and the mini tooltip to be shown.
        ///
        ///     `double_xp` state occurs when the doubleXP promotion lands and the mini tooltip to be shown.
        ///
        ///     `triple_xp` state occurs when the tripleXP promotion lands and the mini tooltip to be shown.
        ///
        ///     `level_bonus` state occurs when the doubleLevelBonus promotion lands and the mini tooltip to be shown.
        ///
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string FreeXp = "free_xp";
            public const string MaxBet = "max_bet";
            public const string DoubleXp = "double_xp";
            public const string TripleXp = "triple_xp";
            public const string LevelBonus = "level_bonus";
        }
        #endregion

        public void Show()
        {
            TooltipStates_Show();
        }

        public void Hide()
        {
            TooltipStates_Hide();
        }

        public void SetLevelEndsText(int levelEnds)
        {
            _rewardMultiplierTxt.ChangeText(levelEnds.ToString());
        }

        public void SetState(string state)
        {
            _promoTooltipStates.PostStateMachineEvent(state);
        }

        /// <summary>
        ///     `empty` state the default state thus the tooltip is hidden.
        ///
        ///
        /// </summary>
        public void TooltipStates_Empty()
        {
            _tooltipStates.StateMachine.SendEvent(States.Empty);
        }

        /// <summary>
        ///     `show` state occurs when the XP bar perks tooltip is shown.
        ///
        /// </summary>
        public void TooltipStates_Show()
        {
            _tooltipStates.StateMachine.SendEvent(States.Show);
        }

        /// <summary>
        ///     `hide` state - It occurs when the XP bar map gets minimized.
        /// </summary>
        public void TooltipStates_Hide()
        {
            _tooltipStates.StateMachine.SendEvent(States.Hide);
        }

        /// <summary>
        ///     `free_xp` state occurs when the buyXPCoins promotion lands and the mini tooltip to be shown.
        ///
        ///
        /// </summary>
        public void PromoTooltipStates_FreeXp()
        {
            _promoTooltipStates.StateMachine.SendEvent(States.FreeXp);
        }

        /// <summary>
        ///     `max_bet` state occurs when the buyMaxBet promotion lands and the mini tooltip to be shown.
        ///
        ///
        /// </summary>
        public void PromoTooltipStates_MaxBet()
        {
            _promoTooltipStates.StateMachine.SendEvent(States.MaxBet);
        }

        /// <summary>
        ///     `double_xp` state occurs when the doubleXP promotion lands and the mini tooltip to be shown.
        ///
        ///
        /// </summary>
        public void PromoTooltipStates_DoubleXp()
        {
            _promoTooltipStates.StateMachine.SendEvent(States.DoubleXp);
        }

        /// <summary>
        ///     `triple_xp` state occurs when the tripleXP promotion lands and the mini tooltip to be shown.
        ///
        ///
        /// </summary>
        public void PromoTooltipStates_TripleXp()
        {
            _promoTooltipStates.StateMachine.SendEvent(States.TripleXp);
        }

        /// <summary>
        ///     `level_bonus` state occurs when the doubleLevelBonus promotion lands and the mini tooltip to be shown.
        ///
        /// </summary>
        public void PromoTooltipStates_LevelBonus()
        {
            _promoTooltipStates.StateMachine.SendEvent(States.LevelBonus);
        }
        protected override void InitializeComponents()
        {
            _tooltipStates = _sceneObject.FindById<ControlNode>(@"tooltipStates");
            _promoTooltipStates = _tooltipStates.FindById<ControlNode>(@"promoTooltipStates");
            _tooltipTipPosition = _promoTooltipStates.FindById<LinearLayoutGroupNode>(@"tooltipTipPosition");
            _rewardMultiplierTxt = _tooltipTipPosition.FindById<BitmapTextNode>(@"rewardMultiplierTxt");
            _txtEndingIn = _tooltipTipPosition.FindById<BitmapTextNode>(@"txtEndingIn");
            _timerHolder = _tooltipTipPosition.FindById<ContainerNode>(@"timerHolder");
            base.InitializeComponents();
        }
    }
}
