/*
 * Declares a sink that receives a push device token as a string.
 */
namespace Slots.Common.Notifications.Remote
{
	public interface IPushNotificationAnalytics
	{
		void SendDeviceToken(string deviceToken);
	}
}
