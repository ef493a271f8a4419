/*
 * Declares a listener whose Subscribe and Unsubscribe calls sit alongside a read-only Subscribed
 * flag.
 */
namespace Slots.Common.Messaging
{
	public interface IMessagingServiceListenerBase
	{
		void Subscribe();

		void Unsubscribe();

		bool Subscribed { get; }
	}
}
