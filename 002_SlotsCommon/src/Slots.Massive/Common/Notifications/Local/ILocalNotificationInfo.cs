/*
 * Declares the read-only content of a local notification: its type, a title and an array of
 * messages.
 */
namespace Slots.Common.Notifications.Local
{
	public interface ILocalNotificationInfo
	{
		LocalMessageType MessageType { get; }
		string Title { get; }
		string[] Messages { get; }
	}
}
