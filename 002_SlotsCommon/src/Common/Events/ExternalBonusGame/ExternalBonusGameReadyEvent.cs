/*
 * Immutable event wrapping one BonusGameData reference. The reference is kept exactly as passed,
 * with no null check.
 */
using Slots.Common.ExternalBonus;

namespace Slots.Common.Events.ExternalBonusGame
{
    public class ExternalBonusGameReadyEvent
    {
        public BonusGameData BonusGameData { get; }

        public ExternalBonusGameReadyEvent(BonusGameData bonusGameData)
        {
            BonusGameData = bonusGameData;
        }
    }
}
