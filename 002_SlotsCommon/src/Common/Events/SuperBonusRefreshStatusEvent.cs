/*
 * A pure marker event with no state.
 */
namespace Slots.Common.Events
{
	public class SuperBonusRefreshStatusEvent
	{
	}
}
