/*
 * Extends IPushNotificationService with a flag for whether notifications are enabled in OS
 * settings.
 */
namespace Slots.Common.Notifications.Remote.Appboy
{
	public interface IAppboyPushNotificationService : IPushNotificationService
	{
		bool IsEnabledInOsSettings { get; }
	}
}
