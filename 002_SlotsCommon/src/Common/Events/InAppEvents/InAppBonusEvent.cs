/*
 * Mutable event pairing a UserMessageBonus with an in-app id. Both stay settable after
 * construction.
 */
using Slots.Common.API.Model.LobbyService.InApp;

namespace Slots.Common.Events.InAppEvents
{
    public class InAppBonusEvent
    {
        public UserMessageBonus Bonus { get; set; }
        public long InAppId { get; set; }

        public InAppBonusEvent(UserMessageBonus bonus, long inAppId)
        {
            Bonus = bonus;
            InAppId = inAppId;
        }
    }
}
