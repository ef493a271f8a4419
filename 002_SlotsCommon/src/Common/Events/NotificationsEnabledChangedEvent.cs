/*
 * Immutable event holding the new enabled flag in a readonly field.
 */
namespace Slots.Common.Events
{
	public class NotificationsEnabledChangedEvent
	{
		readonly bool _enabled;

		public NotificationsEnabledChangedEvent(bool enabled)
		{
			_enabled = enabled;
		}

		public bool Enabled { get { return _enabled; } }
	}
}
