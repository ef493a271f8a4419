/*
 * Attaches a string to each size through the Value attribute, with Undefined as the zero default.
 */
using Monosyne.Ext;

namespace Slots.Common.Notifications.Local
{
	public enum CustomMessageSize
	{
		[Value("")] Undefined,
		[Value("custom_notification")] Normal,
		[Value("custom_notification_big")] Big,
	}
}
