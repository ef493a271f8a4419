/*
 * Carries a collected bonus's NewUserBonusType, the time to the next bonus and the bonus value,
 * all settable. TimeToNextBonus is a plain long, so the sender sets its unit.
 */
using Slots.Common.API.Model.NewBonus;

namespace Slots.Common.Events
{
    public class UserBonusCollectedEvent
    {
        public NewUserBonusType BonusType { get; set; }
        public long TimeToNextBonus { get; set; }
        public long BonusValue { get; set; }

        public UserBonusCollectedEvent(NewUserBonusType type, long timeToNextBonus, long value)
        {
            BonusType = type;
            TimeToNextBonus = timeToNextBonus;
            BonusValue = value;
        }
    }
}
