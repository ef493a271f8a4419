/*
 * No data members; the type is the signal.
 */
namespace Slots.Common.Events
{
	public class MegaWinEvent
	{
	}
}
