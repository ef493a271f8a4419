/*
 * Shared limits, delays and number formatting for the Legions feature.
 */
using Slots.Common.RewardsCommon;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.Model.Legions.Common
{
	public static class LegionsFeatureConstants
	{
		public const int MaxMilestonesCount = 4;
		public const int MaxRaceItemsCount = 5;
		public const int MaxInboxItemsCount = 16;

		public const int MaxPodiumItemsCount = 5;

		/// <summary>
		/// 6000 ms, or 6 seconds.
		/// </summary>
		public const int MissionEndsSlotDelayMs = 6000;

		/// <summary>
		/// Reward numbers use the "0.#" format and round down with Floor.
		/// </summary>
		public static readonly NumberDisplayOptions DefaultRewardNumberOptions =
			new NumberDisplayOptions(3, 1, "0.#", TypeExtensions.RoundingMode.Floor);
	}
}
