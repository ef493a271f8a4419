/*
 * Treats only the configured random wild icon id as a random wild. A replacement returns that same
 * id whatever icon id is passed in.
 */
using TelmeRia.Slot.Slot.Slot178.Animation;
using TelmeRia.Slot.SlotCommon.Slot179;

namespace TelmeRia.Slot.Slot.Slot179.RandomWild
{
	internal class Slot179IconReplaceRule : IIconReplaceRule
	{
		private readonly Slot179Config _config;

		public Slot179IconReplaceRule(Slot179Config config)
		{
			_config = config;
		}

		public bool IsRandomWildIcon(int iconId)
		{
			return iconId == _config.RandomWild.RandomWildIconId;
		}

		public int GetReplacedWildIcon(int iconId)
		{
			return _config.RandomWild.RandomWildIconId;
		}
	}
}
