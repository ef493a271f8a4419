/*
 * Declares a disposable push notification service with one awaitable Initialize.
 */
namespace Slots.Common.Notifications.Remote
{
	using System;
	using System.Threading.Tasks;

	public interface IPushNotificationService : IDisposable
	{
		Task Initialize();
	}
}
