/*
 * Raw indicator list, with each entry's feature id still a string.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.BoosterIndicator
{
    public class BoosterIndicatorResponse
    {
        public IEnumerable<IndicatorInfoResponse> Indicators { get; set; }
    }
}
