/*
 * String keys for Slot310 conditions, declared in the Slot310.Conditions namespace. Every value
 * comes from nameof, so it equals its identifier, and renaming a constant silently changes the key
 * that any string lookup uses. Blank lines split the keys into groups: wins and free-spin
 * triggers, free-spin and jackpot cases, after-mermaid variants, dig outcomes, map progress,
 * out-of-bounds options, and a final key.
 */
namespace TelmeRia.Slot.Slot.Slot310.Conditions
{
    public static class Slot310ConditionConstants
    {
        public const string IsCoinWin = nameof(IsCoinWin);
        public const string IsWheelBonusWin = nameof(IsWheelBonusWin);
        public const string IsPickBonusWin = nameof(IsPickBonusWin);
        public const string IsCoinFromChestWin = nameof(IsCoinFromChestWin);
        public const string IsHereBeMonstersFsTrigger = nameof(IsHereBeMonstersFsTrigger);
        public const string IsSkullCrossbonesFsTrigger = nameof(IsSkullCrossbonesFsTrigger);
        public const string IsHereBeMonstersFsEnds = nameof(IsHereBeMonstersFsEnds);
        public const string IsHereBeMonstersAfterBonus = nameof(IsHereBeMonstersAfterBonus);

        /// <summary>
        /// The free-spin keys come in pairs, one per game type from Slot310FreeSpinGameTypes
        /// (IsHereBeMonstersFs and IsSkullCrossbonesFs), and sit apart from the trigger keys above.
        /// </summary>
        public const string IsHereBeMonstersFs = nameof(IsHereBeMonstersFs);
        public const string IsSkullCrossbonesFs = nameof(IsSkullCrossbonesFs);
        public const string IsFsFromChestWin = nameof(IsFsFromChestWin);
        public const string IsNudge = nameof(IsNudge);
        public const string IsJackpotFromChestWin = nameof(IsJackpotFromChestWin);
        public const string IsJackpotOnFreeSpinsWin = nameof(IsJackpotOnFreeSpinsWin);

        /// <summary>
        /// Each key here repeats an earlier key with an AfterMermaid suffix: IsCoinWin,
        /// IsWheelBonusWin, IsPickBonusWin, IsCoinFromChestWin, IsFsFromChestWin and
        /// IsJackpotFromChestWin. Each case therefore has two distinct strings.
        /// </summary>
        public const string IsCoinWinAfterMermaid = nameof(IsCoinWinAfterMermaid);
        public const string IsWheelBonusWinAfterMermaid = nameof(IsWheelBonusWinAfterMermaid);
        public const string IsPickBonusWinAfterMermaid = nameof(IsPickBonusWinAfterMermaid);
        public const string IsCoinFromChestWinAfterMermaid = nameof(IsCoinFromChestWinAfterMermaid);
        public const string IsFsFromChestWinAfterMermaid = nameof(IsFsFromChestWinAfterMermaid);
        public const string IsJackpotFromChestWinAfterMermaid = nameof(IsJackpotFromChestWinAfterMermaid);

        public const string AnyPrizeWinAfterDig = nameof(AnyPrizeWinAfterDig);
        public const string IsNoPrizeOnSurface = nameof(IsNoPrizeOnSurface);
        public const string IsGarbage = nameof(IsGarbage);
        public const string IsNothingNoVisited = nameof(IsNothingNoVisited);
        public const string IsNothingVisited = nameof(IsNothingVisited);

        public const string DoesMapHaveProgress = nameof(DoesMapHaveProgress);

        /// <summary>
        /// The saved and not-saved variants are separate keys, so code that checks one does not
        /// match the other.
        /// </summary>
        public const string IsOutOfBoundsNotSavedOption = nameof(IsOutOfBoundsNotSavedOption);
        public const string IsOutOfBoundsSavedOption = nameof(IsOutOfBoundsSavedOption);

        public const string IsFinal = nameof(IsFinal);
    }
}
