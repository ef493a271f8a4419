/*
 * Message form of a bonus. It is like NewUserBonusInfo, but its id is named BonusId, it has no
 * ActiveToTs, and it carries SkuUnits directly.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Common;

namespace Slots.Common.API.Model.NewBonus
{
	public class UserBonusMessage
	{
		public int BonusId {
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

		public IEnumerable<SkuUnit> SkuUnits {
			get;
			set;
		}
	}
}
