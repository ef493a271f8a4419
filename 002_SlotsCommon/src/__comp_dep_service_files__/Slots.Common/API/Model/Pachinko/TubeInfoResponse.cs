/*
 * Tube data as received; TubeInfo copies it and exposes BundleItems as RewardInfo.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.Pachinko
{
	public class TubeInfoResponse
	{
		public int TubeId { get; set; }
		public long Coins { get; set; }
		public List<BenefitInfo> BundleItems { get; set; }
	}
}
