using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot221.Bonus
{
    /// <summary>
    /// The wheel bonus prizes of slot 221 that its bonus processor tells apart, under the slot's names; each has the
    /// value of the server's prize type, so it compares with a prize message's type cast from it.
    /// </summary>
    public enum Slot221BonusPrizeType
    {
        JACKPOT = (int)BonusPrizeType.JACKPOT,
        RESPIN = (int)BonusPrizeType.RESPINS
    }
}
