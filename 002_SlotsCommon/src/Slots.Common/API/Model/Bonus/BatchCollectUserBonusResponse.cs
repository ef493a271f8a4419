/*
 * Response shapes for collecting several user bonuses in one call. The generic T passes from
 * BatchCollectUserBonusResponse through each BatchCollectUserBonusDetailedResult into
 * CollectBonusWithSkuDataResponse, where it types each SKU unit's reward result. The response has
 * an overall Status, and every item also has its own Status and Id.
 */
using System.Collections.Generic;
using Playtika.Serialization.Attributes;

namespace Slots.Common.API.Model.NewBonus
{
	public class BatchCollectUserBonusResponse<T>
	{
		[ResponseStatus]
		public string Status {
			get;
			set;
		}

		public IEnumerable<BatchCollectUserBonusDetailedResult<T>> CollectResults {
			get;
			set;
		}
	}

	public class BatchCollectUserBonusDetailedResult<T>
	{
		public string Status {
			get;
			set;
		}

		public int Id {
			get;
			set;
		}

		public CollectBonusWithSkuDataResponse<T> CollectDetails {
			get;
			set;
		}
	}

	/// <summary>
	/// A separate, non-generic result form that sets a numeric StatusCode beside a string Status
	/// and a nested Code.
	/// </summary>
	public class BatchCollectUserBonusRewardResult
	{
		public BatchCollectUserBonusResult Result {
			get;
			set;
		}

		public int StatusCode {
			get;
			set;
		}

		public string Status {
			get;
			set;
		}
	}

	public class BatchCollectUserBonusResult
	{
		public string Code {
			get;
			set;
		}
	}
}
