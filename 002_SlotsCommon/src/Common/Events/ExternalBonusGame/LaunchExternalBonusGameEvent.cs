/*
 * Immutable event wrapping BonusGameData. Its Obsolete attribute flags every use with a warning
 * that points callers to the bonus launcher.
 */
using System;
using Slots.Common.ExternalBonus;

namespace Slots.Common.Events.ExternalBonusGame
{
    [Obsolete("Not for launching bonus, use bonus launcher")]
    public class LaunchExternalBonusGameEvent
    {
        public BonusGameData BonusGameData { get; }

        public LaunchExternalBonusGameEvent(BonusGameData bonusGameData)
        {
            BonusGameData = bonusGameData;
        }
    }
}
