/*
 * Optional bonus extras: a subscription multiplier and how long it lasts, both nullable so a
 * missing value stays distinct from zero.
 */
namespace Slots.Common.API.Model.Bonus
{
    public class BonusAdditionalData
    {
        public BonusMultipliers Multipliers { get; set; }
        public BonusMultipliersDuration MultipliersDuration { get; set; }
    }

    public class BonusMultipliers
    {
        public double? Subscription { get; set; }
    }

    public class BonusMultipliersDuration
    {
        public long? Subscription { get; set; }
    }
}
