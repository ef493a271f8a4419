/*
 * Named constants shared by the spot-the-difference feature: two second counts, three count
 * limits, a millisecond delay, a default congratulations text and one shared reward number format.
 */
using Slots.Common.RewardsCommon;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.SpotTheDiff.Helpers
{
    public static class SpotTheDiffFeatureConstants
    {
        public const int LastLevelSeconds = 10;
        public const int ShowHurryMessageSeconds = 20;
        public const int MaxDifferences = 12;
        public const int MaxStages = 9;
        public const int BulletDelayStartMs = 40;
        public const int MaxPopupRewards = 4;
        public const string DefaultCongratsMessage = "Congrats!";
        /// <summary>
        /// Built once when the class is first used, so every caller shares this single
        /// NumberDisplayOptions instance, with the arguments 3, 1, "0.#" and
        /// midpoint-away-from-zero rounding.
        /// </summary>
        public static readonly NumberDisplayOptions DefaultRewardNumberOptions = new NumberDisplayOptions(3, 1, "0.#", TypeExtensions.RoundingMode.MidpointAwayFromZero);
    }
}
