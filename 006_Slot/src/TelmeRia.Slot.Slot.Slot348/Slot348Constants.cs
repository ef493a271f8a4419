/*
 * Numeric and string constants for this slot: reel engine indexes, progress ids, reel and line
 * counts, feature counts and timings, sound ids and game mode values.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot348
{
    public class Slot348Constants
    {
        /// <summary>
        /// Engine 0 is the regular engine; ReSpinEngineIndex 1 is also the first entry of
        /// ReSpinsEngineIndexes, which lists engines 1 to 4.
        /// </summary>
        public const int RegularEngineIndex = 0;

        public const int ReSpinEngineIndex = 1;

        public static List<int> ReSpinsEngineIndexes = new List<int>{1,2,3,4};

        public const int CurrentProgressId = 0;

        public const int GlobalProgressId = 1;

        public const int ReelCount = 5;

        public const int LineCount = 4;

        public const int ReplacingIconIdInFrame = 15;

        public const int ProgressCompletedValue = 10;

        public const int WanderingWildsCount = 8;

        public const int FramedFakeReelsAnimationDuration = 3000;

        public const int GenieAppearDelay = 2000;

        public const int ShortAnimationDelay = 1000;

        public const int ReSpinCashIconOffset = 20;

        public const int ReSpinsMaxSpins = 3;

        /// <summary>
        /// Each sound constant holds an id string that often differs from the member name; for
        /// example, RevealPrizeSound is "fakereels_win". Search by value when tracing where a sound
        /// plays.
        /// </summary>
        public const string TranstionScatterSound = "transition_scatter_sound";

        public const string TransitionWildSound = "transition_wild_sound";

        public const string RevealPrizeSound = "fakereels_win";

        public const string FakeReelsSpinningSound = "fakereels_spin";

        public const string MoveWildSound = "move_wild_sound";

        public const string ReSpinBackgroundSoundId = "re_spins_bg";

        public const string ReSpinIconWinSoundId = "rs_icon_win";

        /// <summary>
        /// The game mode values 0 and 1 match RegularEngineIndex and ReSpinEngineIndex in number,
        /// but they are separate constants.
        /// </summary>
        public const int RegularGameMode = 0;

        public const int ReSpinGameMode = 1;
    }
}
