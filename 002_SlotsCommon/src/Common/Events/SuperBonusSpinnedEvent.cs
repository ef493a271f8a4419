/*
 * Payload-free event; only its type is meaningful.
 */
namespace Slots.Common.Events
{
	public class SuperBonusSpinnedEvent
	{
	}
}
