/*
 * Declares push settings: a read-only SDK key and sender id, plus a settable IsEnabled flag.
 */
namespace Slots.Common.Notifications.Remote
{
	public interface IPushNotificationSettings
	{
		string ApiSdkKey { get; }

		string SenderId { get; }

		bool IsEnabled { get; set; }
	}
}
