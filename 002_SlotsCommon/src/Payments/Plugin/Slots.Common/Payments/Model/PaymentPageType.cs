/*
 * Lists the kinds of payment page as an enum with fixed integer values.
 */
namespace Slots.Common.Payments.Model
{
    /// <summary>
    /// Unassigned members take the previous value plus one, so inserting a member renumbers those
    /// after it; explicit assignments skip 9–10, 17–21 and 24.
    /// </summary>
    public enum PaymentPageType
    {
        /* 0 */ Unknown,
        /* 1 */ Coins,
        /* 2 */ ReplayBonusGame,
        /* 3 */ UnlockMachine,
        /* 4 */ GoldenSpin,
        /* 5 */ ReSpinMegaBonus,
        /* 6 */ FacebookPayerPromotion,
        /* 7 */ BreakPiggyBank,
        /* 8 */ LuckySpin,
        /* 11 */ Boosters = 11,
        /* 12 */ XpMultiplayer,
        /* 13 */ LottoBonusPremium,
        /* 14 */ DosUndo,
        /* 15 */ DosBuyBack,
        /* 16 */ LantavexVault,
        /* 22 */ TtbRespin = 22,
        /* 23 */ TtbFill,
        /* 25 */ Boost = 25,
    }
}
