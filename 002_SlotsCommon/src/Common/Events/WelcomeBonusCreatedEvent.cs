/*
 * Immutable event carrying a bonus id, the WelcomeBonusCollectSource and a creation timestamp. The
 * timestamp is a raw long whose unit the sender decides.
 */
namespace Slots.Common.Events
{
    public class WelcomeBonusCreatedEvent
    {
        public int BonusId { get; }
        public WelcomeBonusCollectSource Source { get; }
        public long CreateTs { get; }

        public WelcomeBonusCreatedEvent(int bonusId, WelcomeBonusCollectSource source, long createTs)
        {
            BonusId = bonusId;
            Source = source;
            CreateTs = createTs;
        }
    }
}
