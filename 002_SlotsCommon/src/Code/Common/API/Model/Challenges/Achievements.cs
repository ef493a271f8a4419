/*
 * Plain data holders for achievement progress: legacy points, level, next-level value and badges
 * with their value, type and challenge type.
 */
namespace Slots.Common.API.Model.Challenges
{
	public class Achievements
	{
		public int legacy_point_value;
		public int legacy_point_level;
		public int next_level_value;
		public Badge[] badges;
	}

	public class Badge
	{
		public int value;
		public int type_id;
		public string challenge_type;
	}
}
