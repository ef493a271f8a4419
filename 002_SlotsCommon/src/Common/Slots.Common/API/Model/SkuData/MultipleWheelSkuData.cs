/*
 * Lists several wheel config ids under one type string.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.SkuData
{
    public class MultipleWheelSkuData
    {
        public IList<long> WheelConfigIds { get; set; }

        public string Type { get; set; }
    }
}
