/*
 * Outcome of one play: the win amount and multiplier, SrPoints and TrCredits each beside an Origin
 * value, the original transaction amount and cost, and a shared coupon token. No field here is
 * derived from another.
 */
namespace Slots.Common.API.Model.MgapV2
{
	public class MgapPlayResponse
	{
		public double WinAmount {
			get;
			set;
		}

		public int MgapConfigurationGroupId {
			get;
			set;
		}

		public double WinMultiplier {
			get;
			set;
		}

		public int SrPoints {
			get;
			set;
		}

		public double OriginSrPoints {
			get;
			set;
		}

		public double TrCredits {
			get; set;
		}

		public double OriginTrCredits {
			get; set;
		}

		public double OrigTransactionAmount {
			get; set;
		}

		public double OrigTransactionCost {
			get; set;
		}

		public string SharedCouponEvidenceToken {
			get; set;
		}
	}
}
