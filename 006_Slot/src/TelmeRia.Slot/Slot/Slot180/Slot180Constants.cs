/*
 * Holds the icon ids, animation timings and derived icon sets for slot 180. The collections are
 * built when the type is initialized, from the constants and the collections declared above them.
 * Static readonly fields initialize from top to bottom, so a collection must stay below every
 * collection it reads.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot180
{
    public static class Slot180Constants
    {
        #region ProgressiveJackpotConfig.json

        public const int ProgressiveExceptionId = 16;

        #endregion //ProgressiveJackpotConfig.json

        #region IconConfig.json

        public const int MinigameId = 41;

        public const int WildIconId = 2;

        #endregion

        #region Animations

        public const int FallDuration = 600;

        /// <summary>
        /// Evaluates to 1000: the 600 fall duration plus 400 more.
        /// </summary>
        public const int MoveDuration = FallDuration + 400;

        public const int WildReelAnimationDuration = 2100;

        #endregion

        public const int ProgressiveQuestRange = 5;

        public const int ProgressiveStartId = 1;

        public const int ProgressiveQuestCount = 3;

        public const int RespinFeatureIconId = 13;

        public const int RespinPostFeatureIconId = 42;

        public const int WildReelIconId = 40;

        public const int BigWildReelIconid = 58;

        public const int BigWildReelComplexIconId = 4031;

        private const int RandomMultiplierPostFeatureStartIconId = 29;

        private const int RandomMultiplierPostFeatureIconsCount = 10;

        private const int RandomMultiplierPostFeatureTransitionStartIconId = 45;

        #region RandomFeature icons

        public const int RandomWildSurrogateIconId = 59;

        public const int RandomWildDrawableIndexCorrection = 42;

        public static readonly IDictionary<int, int> RandomMultiplierIconIds =
            new Dictionary<int, int> {{27, 43}, {28, 44}};

        #endregion

        #region CashPay icons

        public const int CashpayPostFeatureIconId = 55;

        #endregion

        #region Progressive

        public const int ProgressiveFeatureIconId = 16;

        public const int ProgressivePostFeatureIconId = 56;

        public const int FinishProgressiveFeatureIconId = 18;

        public const int FinishProgressivePostFeatureIconId = 57;

        #endregion

        #region Cashpay

        /// <summary>
        /// Range(19, 8) yields the eight ids 19 through 26.
        /// </summary>
        public static readonly IList<int> CashpayIconIds = Enumerable.Range(19, 8).ToList();

        #endregion

        /// <summary>
        /// Concatenates ids in this order: respin 13, progressive 16 and finish-progressive 18,
        /// then the multiplier keys 27 and 28, then the cash-pay ids 19 to 26. Both source
        /// collections must already be initialized above this field.
        /// </summary>
        public static readonly IList<int> RandomFeatureLandingIcons =
            new[] {RespinFeatureIconId, ProgressiveFeatureIconId, FinishProgressiveFeatureIconId}
                .Concat(RandomMultiplierIconIds.Keys)
                .Concat(CashpayIconIds)
                .ToList();

        /// <summary>
        /// Maps the ten ids starting at 29 to matching ids starting at 45 with the same offset. For
        /// example, k = 0 gives 29 -&gt; 45 and k = 9 gives 38 -&gt; 54.
        /// </summary>
        public static readonly IDictionary<int, int> RandomFeatureMultiplierPostIconTransitions =
            Enumerable.Range(0, RandomMultiplierPostFeatureIconsCount).ToDictionary(k =>
                    RandomMultiplierPostFeatureStartIconId + k,
                v => RandomMultiplierPostFeatureTransitionStartIconId + v);

        public static readonly IList<int> MinigamePossbileMultipliers = new List<int> {125, 250, 400};

        /// <summary>
        /// Wild-reel ids 40 and 58, then the random-feature landing ids, then the post-feature keys
        /// 29 to 38. Concat does not remove duplicates, so an id added to two sources would appear
        /// twice.
        /// </summary>
        public static readonly IReadOnlyList<int> LandedIcons = new List<int>
            {
                WildReelIconId,
                BigWildReelIconid
            }
            .Concat(RandomFeatureLandingIcons)
            .Concat(RandomFeatureMultiplierPostIconTransitions.Keys)
            .ToList();
    }
}
