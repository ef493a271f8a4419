/*
 * Tooltip for the jackpot info button whose show and hide animations depend on the denomination
 * panel. When the mega jackpot is active it uses the base show and hide animations; otherwise it
 * uses the tooltip's show_without_mega and hide_without_mega animations.
 */
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia.Slot.Slot.Slot125.Jackpot
{
    using CheatArea = TelmeRia.Slot.CheatArea.Area;
    using TelmeRia.Shared.Slot.Components.InfoTooltip;
    using IntervalAction = AbstractIntervalAction;

    internal class Slot125InfoTooltip : InfoTooltip
    {
        private readonly Slot125DenominationPanelComponent _denominationPanel;

        public Slot125InfoTooltip(Game game, AbstractButtonNode button, ControlNode scene, CheatArea.AbstractTouchArea touchArea, Slot125DenominationPanelComponent denominationPanel) : base(game, button, scene, touchArea, "show", "hide")
        {
            _denominationPanel = denominationPanel;
        }

        /// <summary>
        /// The mega jackpot check runs on every show, so the choice follows the panel's current
        /// state rather than its state at construction.
        /// </summary>
        protected override IntervalAction GetTooltipShowAction()
        {
            return _denominationPanel.IsMegaJackpotActive()
                ? base.GetTooltipShowAction()
                : _tooltip.GetAnimation("show_without_mega");
        }

        protected override IntervalAction GetTooltipHideAction()
        {
            return _denominationPanel.IsMegaJackpotActive()
                ? base.GetTooltipHideAction()
                : _tooltip.GetAnimation("hide_without_mega");
        }
    }
}
