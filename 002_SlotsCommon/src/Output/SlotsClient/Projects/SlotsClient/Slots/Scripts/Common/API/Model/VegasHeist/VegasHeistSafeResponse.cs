/*
 * Contents of a safe: the safe id and its bags, each bag with an id, a type string and a prize
 * list.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.VegasHeist
{
    public class VegasHeistSafeResponse
    {
        public int SafeId { get; set; }

        public IEnumerable<Bag> Bags { get; set; }
    }

    public class Bag
    {
        public int Id { get; set; }

        public string Type { get; set; }

        public IList<BenefitInfo> Prizes { get; set; }
    }
}
