/*
 * Bonus info extended with the SKU units it grants; Id, timestamps and AdditionalData come from
 * NewUserBonusInfo.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Common;

namespace Slots.Common.API.Model.NewBonus
{
	public class BonusWithSkuDataResponse : NewUserBonusInfo
	{
		public IEnumerable<SkuUnit> SkuUnits {
			get;
			set;
		}
	}
}
