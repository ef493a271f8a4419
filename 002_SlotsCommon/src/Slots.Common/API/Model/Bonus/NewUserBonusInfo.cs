/*
 * Base bonus record shared by BonusWithSkuDataResponse and CollectBonusWithSkuDataResponse<T>.
 * CreatedTs and ActiveToTs are longs, and the code neither fixes their unit nor requires
 * ActiveToTs to be later than CreatedTs.
 */
namespace Slots.Common.API.Model.NewBonus
{
	public class NewUserBonusInfo
	{
		public int Id {
			get;
			set;
		}

		public int BonusTypeId {
			get;
			set;
		}

		public AdditionalData AdditionalData {
			get;
			set;
		}

		public long CreatedTs {
			get;
			set;
		}

		public long ActiveToTs {
			get;
			set;
		}
	}

	/// <summary>
	/// A flat set of optional fields, also used by UserBonusMessage. Fields that are never set keep
	/// their defaults, 0 for numbers and null for strings and objects, so a real 0 and an absent
	/// value cannot be told apart here.
	/// </summary>
	public class AdditionalData
	{
		public string ImageUrl {
			get;
			set;
		}

		public int JourneyId {
			get;
			set;
		}

		public int StepId {
			get;
			set;
		}

		public string SenderName {
			get;
			set;
		}

		public string MessageTemplate {
			get;
			set;
		}

		public int BoxTypeId {
			get;
			set;
		}

		public long Score {
			get;
			set;
		}

		public int Rank {
			get;
			set;
		}

		public string RunId {
			get;
			set;
		}

		public long MilestoneTarget {
			get;
			set;
		}

		public int UserPosition {
			get;
			set;
		}

		public int LegionRank {
			get;
			set;
		}

		public string DividerName {
			get;
			set;
		}

		public Bonus.SpinReward SpinReward {
			get;
			set;
		}

		public Bonus.SuperBonusInfoResponse WheelSettings {
			get;
			set;
		}
	}
}
