/*
 * Collected wheel prize: the id, bundle, nullable jackpot flag and benefit list.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.Wheel
{
    public class WheelCollectResponse
    {
        public int Id { get; set; }
        public int BundleId { get; set; }
        public bool? Jackpot { get; set; }
        public IList<BenefitInfo> Prizes { get; set; }
    }
}
