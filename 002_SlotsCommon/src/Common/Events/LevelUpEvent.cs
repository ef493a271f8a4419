/*
 * Immutable event carrying one level value in a readonly field.
 */
namespace Slots.Common.Events
{
	public class LevelUpEvent
	{
		readonly int _level;

		public LevelUpEvent(int level)
		{
			_level = level;
		}

		public int Level { get { return _level; } }
	}
}
