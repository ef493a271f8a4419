/*
 * Marker type with nothing inside; only its type matters.
 */
namespace Slots.Common.Events
{
	public class OpenTimeTravelBonusEvent
	{
	}
}
