/*
 * Empty event type; its arrival alone is what matters.
 */
namespace Slots.Common.Events
{
	public class GameLaunchEvent
	{
	}
}
