/*
 * Points payload with a value, a multiplier and a TrsStatusType status.
 */
using Slots.Common.Managers.TotalRewardSocial;

namespace Slots.Common.API.Model.SkuData
{
    public class SrPointsFakeSkuData
	{
        public long Value { get; set; }
        public double TrsMultiplier { get; set; }
        public TrsStatusType TrsStatus { get; set; }

	}
}
