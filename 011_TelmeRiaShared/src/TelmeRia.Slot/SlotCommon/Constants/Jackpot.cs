/*
 * Text constants for jackpot handling: keys for prize collection, a free-spins win multiplier key,
 * name patterns for anticipation sounds and jackpot nodes, and digit ids for five jackpot tiers.
 */
namespace TelmeRia.Slot.SlotCommon.Constants;

public static class Jackpot
{
    public const string CollectAverageWithCurrentBetMultiplierPrize = "COLLECT_AVERAGE_WITH_CURRENT_BET_MULTIPLIER_PRIZE";
    public const string CollectTotalBetMultiplierToCalculateSpinResult =
        "COLLECT_TOTAL_BET_MULTIPLIER_TO_CALCULATE_SPIN_RESULT";
    public const string CollectJackpotPrizeToWinAmountWithAverageBet =
        "COLLECT_JACKPOT_PRIZE_TO_WIN_AMOUNT_WITH_AVERAGE_BET";
    public const string CollectTotalBetMultiplierPrize = "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE";
    public const string CollectJackpotPrizeToWinAmount = "COLLECT_JACKPOT_PRIZE_TO_WIN_AMOUNT";
    public const string CollectJackpotPrizeToWinBetAmount = "COLLECT_JACKPOT_PRIZE_TO_WIN_BET_AMOUNT";
    public const string CollectAvgBetMultiplierPrize = "COLLECT_AVG_BET_MULTIPLIER_PRIZE";
    public const string CollectCoinsPrizePool = "COLLECT_COINS_PRIZE_POOL";
    /// <summary>
    /// The name ends in ToCalculation while the value ends in _TO_CALCULATION_SPIN_RESULT, so
    /// search by value rather than by name when tracing where this key is used.
    /// </summary>
    public const string CollectAvgBetMultiplierToCalculation = "COLLECT_AVG_BET_MULTIPLIER_TO_CALCULATION_SPIN_RESULT";
    public const string CollectCoinsPrizePoolToCalculateSpinResult = "COLLECT_COINS_PRIZE_POOL_TO_CALCULATE_SPIN_RESULT";
    public const string FreeSpinsWinMultiplier = "FREE_SPINS_WIN_MULTIPLIER";
    /// <summary>
    /// Both patterns are format strings: string.Format(AnticipationSoundPattern, 1, 3) gives
    /// anticipationSound_1_3, and string.Format(JackpotPattern, 2) gives jackpot_2.
    /// </summary>
    public const string AnticipationSoundPattern = "anticipationSound_{0}_{1}";
    public const string JackpotHolder = "jackpot";
    public const string JackpotPattern = "jackpot_{0}";

    /// <summary>
    /// Five tier ids, mini through mega, all sharing the digit_ prefix.
    /// </summary>
    public const string JackpotMiniId = "digit_mini";
    public const string JackpotMinorId = "digit_minor";
    public const string JackpotMajorId = "digit_major";
    public const string JackpotGrandId = "digit_grand";
    public const string JackpotMegaId = "digit_mega";
}
