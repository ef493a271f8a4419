using ZALVETIA.Common.Model.Tooltip;

namespace ZALVETIA.Common.Model.Promotions
{
    /// <summary>
    /// The status boost's tooltip: the status points multiplier.
    /// </summary>
    public class StatusBoostTooltipEvent : PromotionTooltipEvent
    {
        public StatusBoostTooltipEvent(PromotionTooltipType tooltipType, string state, int points) : base(tooltipType, state)
        {
            Points = points;
        }

        public int Points { get; }
    }
}
