using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.TopPanel
{
    /// <summary>
    /// Represents a UI control for showing tooltip information related to XP bar.
    /// </summary>
    [SceneResource("LobbyCustomization/Top/xpBarInfoTooltip.object", AsyncStates.None)]
    public class XpBarV2InfoTooltipUiControl : UiControl
    {
        protected ControlNode _infoTooltipStates;
        protected BitmapTextNode _levelUpTxt;
        protected BitmapTextNode _freeCoinsTxt;
        protected BitmapTextNode _xpTxt;
        protected BitmapTextNode _levelTxt;

        public XpBarV2InfoTooltipUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        #region States

        /// <summary>
        ///     `empty` state the default state thus the tooltip is hidden.
        ///
        ///     `show` state occurs when the XP bar info tooltip is shown.
        ///
        ///     `hide` state occurs when the tooltip hides/stops being displayed.
        ///
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Show = "show";
            public const string Hide = "hide";
        }
        #endregion

        /// <summary>
        /// Shows the information tooltip for the XP bar.
        /// </summary>
        public void Show()
        {
            InfoTooltipStates_Show();
        }

        /// <summary>
        /// Hides the information tooltip for the XP bar.
        /// </summary>
        public void Hide()
        {
            InfoTooltipStates_Hide();
        }

        public void SetTooltipDescription(double pointsToNextLevel, int level, long levelUpBonus, double freeCoins)
        {
            var xp = pointsToNextLevel > 0 ? pointsToNextLevel : 0;
            _xpTxt.ChangeText(xp.ToCommaSeparatedString());
            _levelTxt.ChangeText(level.ToCommaSeparatedString());
            _levelUpTxt.ChangeText(levelUpBonus.ToCommaSeparatedString());
            _freeCoinsTxt.ChangeText(freeCoins.ToCommaSeparatedString());
        }

        /// <summary>
        ///     `empty` state the default state thus the tooltip is hidden.
        ///
        ///
        /// </summary>
        public void InfoTooltipStates_Empty()
        {
            _infoTooltipStates.StateMachine.SendEvent(States.Empty);
        }

        /// <summary>
        ///     `show` state occurs when the XP bar info tooltip is shown.
        ///
        ///
        /// </summary>
        public void InfoTooltipStates_Show()
        {
            _infoTooltipStates.StateMachine.SendEvent(States.Show);
        }

        /// <summary>
        ///     `hide` state occurs when the XP bar info tooltip hides/stops being displayed.
        ///
        /// </summary>
        public void InfoTooltipStates_Hide()
        {
            _infoTooltipStates.StateMachine.SendEvent(States.Hide);
        }

        protected override void InitializeComponents()
        {
            _infoTooltipStates = _sceneObject.FindById<ControlNode>(@"infoTooltipStates");
            _levelUpTxt = _infoTooltipStates.FindById<BitmapTextNode>(@"levelUpTxt");
            _freeCoinsTxt = _infoTooltipStates.FindById<BitmapTextNode>(@"freeCoinsTxt");
            _xpTxt = _infoTooltipStates.FindById<BitmapTextNode>(@"xpTxt");
            _levelTxt = _infoTooltipStates.FindById<BitmapTextNode>(@"levelTxt");
            base.InitializeComponents();
        }
    }
}
