/*
 * Immutable event carrying spin progress as Current and Target counts, plus an extra-reward flag
 * and a long minimum bet.
 */
namespace Slots.Common.Events
{
    public class SuperBonusSpinCountUpdatedEvent
    {
        public bool ExtraReward { get; }
        public int Current { get; }
        public int Target { get; }
        public long MinBet { get; }


        public SuperBonusSpinCountUpdatedEvent(bool extraReward, int current, int target, long minBet)
        {
            ExtraReward = extraReward;
            Current = current;
            Target = target;
            MinBet = minBet;
        }
    }
}
