/*
 * Kinds of purchasable product; only Coins is set explicitly, and the rest count up from 0 to
 * Boost at 11.
 */
namespace Slots.Common.Payments
{
    public enum ProductType
    {
        Coins = 0,
        PersonalizedOffer,
        XpMultiplier,
        ReplayBonusGame,
        UnlockMachine,
        SuperBonusRespin,
        DosUndo,
        DosBuyBack,
        DepositBox,
        TtbRespin,
        TtbFill,
        Boost
    }
}
