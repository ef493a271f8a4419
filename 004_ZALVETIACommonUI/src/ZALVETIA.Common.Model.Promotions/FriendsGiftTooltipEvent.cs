using ZALVETIA.Common.Model.Tooltip;

namespace ZALVETIA.Common.Model.Promotions
{
    /// <summary>
    /// The friends gift promotion's tooltip: how many times more the gifts give.
    /// </summary>
    public class FriendsGiftTooltipEvent : PromotionTooltipEvent
    {
        public FriendsGiftTooltipEvent(PromotionTooltipType tooltipType, string state, int multiplier) : base(tooltipType, state)
        {
            Multiplier = multiplier;
        }

        public int Multiplier { get; }
    }
}
