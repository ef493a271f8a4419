/*
 * Level-up boost details. The code does not compute boostedCoinsAmount from originalCoinsAmount
 * and boostMultiplier; all three values are kept exactly as sent.
 */
using System.Runtime.Serialization;

namespace Slots.Common.API.Model.Machine
{
	[DataContract]
	public class BoostLevelUpInfo
	{
		[DataMember]
		public float boostMultiplier {
			get;
			set;
		}

		[DataMember]
		public long originalCoinsAmount {
			get;
			set;
		}

		[DataMember]
		public long boostedCoinsAmount {
			get;
			set;
		}

		[DataMember]
		public bool userBoosted {
			get;
			set;
		}
	}
}
