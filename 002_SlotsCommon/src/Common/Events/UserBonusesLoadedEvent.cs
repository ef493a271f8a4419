/*
 * Carries the loaded bonuses as a read-only collection reference; its public setter lets handlers
 * replace it.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Bonus;

namespace Slots.Common.Events
{
    public class UserBonusesLoadedEvent
    {
        public IReadOnlyCollection<Bonus> Response { get; set; }

        public UserBonusesLoadedEvent(IReadOnlyCollection<Bonus> response)
        {
            Response = response;
        }
    }
}
