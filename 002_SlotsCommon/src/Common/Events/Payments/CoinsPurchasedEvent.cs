/*
 * Empty event class; subscribers react to its type.
 */
namespace Slots.Common.Events.Payments
{
	public class CoinsPurchasedEvent
	{
	}
}
