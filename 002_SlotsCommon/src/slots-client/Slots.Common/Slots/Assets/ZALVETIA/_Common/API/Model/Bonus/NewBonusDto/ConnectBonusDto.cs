/*
 * Standalone bonus record, not an InboxBonusDto, holding an amount, a bonus id and a
 * NewUserBonusType.
 */
using Slots.Common.API.Model.NewBonus;

namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
	public class ConnectBonusDto
	{
		public long Amount { get; set; }
		public int BonusId { get; set; }
		public NewUserBonusType BonusTypeId { get; set; }
	}
}
