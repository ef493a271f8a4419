/*
 * Collect result listing integer card ids as a sequence.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
    public class InboxBonusCollectResultDto
    {
        public IEnumerable<int> CardIds { get; set; }
    }
}
