/*
 * Holds static icon ids, engine indexes and mappings for the Slot204 giant reel. IconsMapping
 * translates each giant icon id into a regular icon id.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot137;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot204
{
	public static class Slot204Constants
	{
		public const int GiantReelEngineIndex = 5;

		public const int GiantScatterIconId = 28;
		public const int GiantWildIconId = 44;

		/// <summary>
		/// Regular icon ids 1 through 12 inclusive.
		/// </summary>
		public static readonly IList<int> RegularIconIds = Enumerable.Range(1, 12).ToList();

		public static readonly IReadOnlyList<int> FreeSpinsEngineIndexes = new List<int>
		{
			GiantReelEngineIndex,
			6,
			7
		};

		public static readonly IList<int> GiantMoonIconIds = Enumerable.Range(29, 10).ToList();
		/// <summary>
		/// Giant jackpot ids are 39, 40 and 41.
		/// </summary>
		public static readonly IList<int> GiantJackpotIconIds = Enumerable.Range(39, 3).ToList();

		public static readonly Rectangle GiantReelBounds = new Rectangle(1, 0, 3, 3);

		/// <summary>
		/// Static fields initialize in the order they are written, so this must stay below
		/// GiantMoonIconIds. It pairs the i-th giant moon id with the i-th Slot137 sticky moon id,
		/// so 29 maps to MoonStickyIconsIds[0]. That list needs at least 10 entries.
		/// </summary>
		public static readonly IDictionary<int, int> MoonIconsMapping = Enumerable.Range(0, 10).ToDictionary(i => GiantMoonIconIds[i], i => Slot137Constants.MoonStickyIconsIds[i]);

		/// <summary>
		/// Copies the moon entries and then adds the rest, so it must come after MoonIconsMapping.
		/// Adding a key that is already present throws while the type initializes.
		/// </summary>
		public static readonly IReadOnlyDictionary<int, int> IconsMapping = new Dictionary<int, int>(MoonIconsMapping)
		{
			{ GiantScatterIconId, 1 },
			{ GiantWildIconId, 2 },
			{ GiantJackpotIconIds[0], 23 },
			{ GiantJackpotIconIds[1], 24 },
			{ GiantJackpotIconIds[2], 25 },
			{ 45, 3 },
			{ 46, 4 },
			{ 47, 5 },
			{ 48, 6 },
			{ 49, 7 },
			{ 50, 8 },
			{ 51, 9 },
			{ 52, 10 },
			{ 53, 11 },
			{ 54, 12 },
		};
	}
}
