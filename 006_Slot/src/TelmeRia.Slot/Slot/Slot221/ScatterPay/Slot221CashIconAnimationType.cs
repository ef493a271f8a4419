namespace TelmeRia.Slot.Slot.Slot221.ScatterPay
{
    /// <summary>
    /// The key under which a cash icon animation controller is registered: the one of the regular game, of the
    /// free spins, of the jackpot and of the bonus.
    /// </summary>
    public enum Slot221CashIconAnimationType
    {
        Regular = 0,
        FreeSpin = 1,
        Jackpot = 2,
        Bonus = 3
    }
}
