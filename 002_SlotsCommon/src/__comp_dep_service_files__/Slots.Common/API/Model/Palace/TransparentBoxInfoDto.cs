/*
 * One transparent box: its id, its BenefitInfo rewards and an empty flag.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.Palace
{
	public class TransparentBoxInfoDto
	{
		public int Id { get; set; }
		public List<BenefitInfo> RewardInfoList { get; set; }
		public bool Empty { get; set; }
	}
}
