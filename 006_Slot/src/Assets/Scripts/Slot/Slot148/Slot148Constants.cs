/*
 * Holds the fixed icon ids, grid size, free-spin mode numbers and derived icon lists for this
 * machine.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot148
{
	public static class Slot148Constants
	{
		public const int Columns = 5;

		public const int Rows = 3;

		public const int ScatterIconId = 1;

		public const int WildIconId = 2;

		public const int ReTriggerIconId = 35;

		public const int StartLowIconId = 7;

		public const int LowIconsCount = 6;

		public const int SectorsCount = 10;

		public const int RandomWildFreeSpins = 0;

		public const int StickyFreeSpins = 1;

		public const int MultiplierFreeSpins = 2;

		public const int CheatBonusIconId = 31;

		public const int CheatRandomWildIconId = 32;

		public const int CheatStickyWildIconId = 33;

		public const int CheatMultiplierIconId = 34;

		public const int WildStuckIconId = 41;

		public const string TransitionAnimation = "transition";

		/// <summary>
		/// Range(36, 5) gives ids 36 to 40; the ranges below give 14 to 23 and 24 to 27.
		/// </summary>
		public static readonly IList<int> RandomWildIconIds = Enumerable.Range(36, 5).ToArray();

		public static readonly IList<int> IconsForRandomWildFeature = Enumerable.Range(14, 10).ToArray();

		public static readonly IList<int> MultipliersWildIconIds = Enumerable.Range(24, 4).ToArray();

		public static readonly IList<int> ServerFakeIcons = new int[3] { 28, 29, 30 };

		/// <summary>
		/// Static initializers run in declaration order, so RandomWildIconIds must stay above this
		/// line. Union keeps order and drops repeats, giving 36, 37, 38, 39, 40, 1, 35.
		/// </summary>
		public static IList<int> UpperIcons = RandomWildIconIds.Union(new int[2] { 1, 35 }).ToList();

		public static readonly IList<int> FreeSpinsModes = new int[3] { 0, 1, 2 };

		public static readonly List<int> MiniGames = new List<int> { 1, 31, 32, 33, 34 };

		/// <summary>
		/// Yields "free_spins_bg_0" to "free_spins_bg_2", and needs FreeSpinsModes initialized
		/// first.
		/// </summary>
		public static readonly string[] FreeSpinsSoundsIds = FreeSpinsModes.Select((int index) => $"free_spins_bg_{index}").ToArray();
	}
}
