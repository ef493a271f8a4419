/*
 * Holds two lists of the same item type, one under States and one under Reset, so the list alone
 * tells the entries apart.
 */
using System;
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine.PersonalJackpot
{
    [Serializable]
    public class PersonalJackpotPrizePoolsMessage
    {
        public IList<PersonalJackpotPrizePoolItemMessage> States { get; set; }
        public IList<PersonalJackpotPrizePoolItemMessage> Reset { get; set; }
    }
}
