/*
 * Inbox item carrying the BonusGameData of an external bonus game.
 */
using Slots.Common.ExternalBonus;

namespace Slots.Common.Entities.Inbox.ExternalBonusGame
{
    public interface IInboxExternalBonusGameEntity : IInboxEntity
    {
        BonusGameData GameData { get; }
    }
}
