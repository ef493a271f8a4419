/*
 * Data-free marker class; its type is the signal.
 */
namespace Slots.Common.Events
{
	public class TopPanelInitedEvent
	{
	}
}
