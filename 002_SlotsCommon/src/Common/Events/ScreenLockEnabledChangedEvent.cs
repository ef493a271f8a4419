/*
 * Immutable event holding one enabled flag in a readonly field.
 */
namespace Slots.Common.Events
{
	public class ScreenLockEnabledChangedEvent
	{
		readonly bool _enabled;

		public ScreenLockEnabledChangedEvent(bool enabled)
		{
			_enabled = enabled;
		}

		public bool Enabled { get { return _enabled; } }
	}
}
