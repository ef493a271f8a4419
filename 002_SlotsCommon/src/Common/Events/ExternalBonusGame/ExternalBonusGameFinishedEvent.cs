/*
 * Immutable event pairing BonusGameData with an ExternalBonusGameResult. Both are stored exactly
 * as passed, with no null checks.
 */
using Slots.Common.ExternalBonus;

namespace Slots.Common.Events.ExternalBonusGame
{
    public class ExternalBonusGameFinishedEvent
    {
        public BonusGameData BonusGameData { get; }
        public ExternalBonusGameResult Result { get; }

        public ExternalBonusGameFinishedEvent(BonusGameData bonusGameData, ExternalBonusGameResult result)
        {
            BonusGameData = bonusGameData;
            Result = result;
        }
    }
}
