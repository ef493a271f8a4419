using ZALVETIA.Common.Model.Tooltip;

namespace ZALVETIA.Common.Model.Promotions
{
    /// <summary>
    /// The vault's "more coins" promotion for its tooltip: the seed multiplier and the percent of coins more.
    /// </summary>
    public class Vault2MoreCoinsPromotion : PromotionTooltipEvent
    {
        public Vault2MoreCoinsPromotion(string state, int multiplier, double percent) : base(PromotionTooltipType.Vault2Indicator, state)
        {
            Multiplier = multiplier;
            Percent = percent;
        }

        public int Multiplier { get; }

        public double Percent { get; }
    }
}
