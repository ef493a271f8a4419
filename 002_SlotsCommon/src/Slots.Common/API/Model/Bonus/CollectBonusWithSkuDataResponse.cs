/*
 * Result of collecting a bonus: the NewUserBonusInfo fields plus one entry per SKU unit. Each
 * entry pairs the SkuUnit with a RewardResults<T>, whose Result has the caller-chosen reward type
 * T and sits beside a SkuId.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Common;

namespace Slots.Common.API.Model.NewBonus
{
	public class CollectBonusWithSkuDataResponse<T> : NewUserBonusInfo
	{
		public IEnumerable<SkuUnitResult<T>> SkuUnitResults {
			get;
			set;
		}
	}

	public class SkuUnitResult<T>
	{
		public RewardResults<T> RewardResult {
			get;
			set;
		}

		public SkuUnit SkuUnit {
			get;
			set;
		}
	}

	public class RewardResults<T>
	{
		public int SkuId {
			get;
			set;
		}

		public T Result {
			get;
			set;
		}
	}
}
