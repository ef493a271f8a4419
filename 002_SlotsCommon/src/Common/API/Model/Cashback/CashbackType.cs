/*
 * Cashback kinds; Unknown is 0 and the rest count up implicitly, so Identify is 8.
 */
namespace Slots.Common.API.Model.Cashback
{
    public enum CashbackType
    {
        Unknown = 0,
        LoseSpins,
        MaxWin,
        XLWins,
        Leprechaun,
        PetWashMe,
        Lulu,
        PayBack,
        Identify,
    }
}
