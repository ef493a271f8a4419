/*
 * Plain data holder for one accumulative bonus update: its type id, amount, a Delta value and a
 * readiness flag.
 */
namespace Slots.Common.API.Model.AccumulativeBonus
{
    public class AccumulativeBonusUpdateMessage
    {
        public AccumulativeBonusType BonusTypeId { get; set; }
        public double BonusAmount { get; set; }
        public double Delta { get; set; }
        public bool BonusReady { get; set; }
    }
}
