namespace TelmeRia.Slot.Slot.Slot354.Model.ReSpin
{
    public enum WheelPrizeTypeEnum
    {
        Jackpot,
        Coins,

        // the name another version's server and slots give the jackpot prize
        Jackpots = Jackpot
    }
}
