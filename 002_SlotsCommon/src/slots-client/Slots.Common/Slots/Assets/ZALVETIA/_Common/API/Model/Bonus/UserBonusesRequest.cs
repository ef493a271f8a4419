/*
 * Request holding one flag that asks to include not-active bonuses.
 */
namespace Slots.Common.API.Model.Bonus
{
	public class UserBonusesRequest
	{
		public bool includeNotActive;
	}
}
