using ZALVETIA.Common.Model.Tooltip;

namespace ZALVETIA.Common.Model.Promotions
{
    /// <summary>
    /// Sent when a promotion button is clicked: the tooltip of the type shows the promotion's state.
    /// </summary>
    public class PromotionTooltipEvent
    {
        public PromotionTooltipEvent(PromotionTooltipType tooltipType, string state)
        {
            TooltipType = tooltipType;
            State = state;
        }

        public PromotionTooltipType TooltipType { get; }

        public string State { get; }
    }
}
