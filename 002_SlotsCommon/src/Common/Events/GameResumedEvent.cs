/*
 * Marker event with no fields; its type is the entire message.
 */
namespace Slots.Common.Events
{
	public class GameResumedEvent
	{
	}
}
