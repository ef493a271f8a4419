/*
 * Result of picking a bag: its id and the list of prizes.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.VegasHeist
{
    public class VegasHeistPickResponse
    {
        public int BagId { get; set; }

        public IList<BenefitInfo> Prizes { get; set; }
    }
}
