/*
 * Immutable event holding just one bonus id, fixed at construction.
 */
namespace Slots.Common.Events.ExternalBonusGame
{
    public class ExternalBonusGameGiftEvent
    {
        public int BonusId { get; }

        public ExternalBonusGameGiftEvent(int bonusId)
        {
            BonusId = bonusId;
        }
    }
}
