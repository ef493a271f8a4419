/*
 * Request carrying the list of prize SKU data entries to submit.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.SkuData;

namespace Slots.Common.API.Model.ExtraPrize
{
    public class ExtraPrizeRequest
    {
        public List<ExtraPrizeSkuData> prizes { get; set; }
    }
}
