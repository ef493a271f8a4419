namespace TelmeRia.Slot.Slot.Slot354.Model.ReSpin
{
    public enum WheelPrizeTypeEnum
    {
        Jackpot,
        Coins,
        // the name slot 390's top wheel gives the jackpot prizes (parsed from the same server type)
        Jackpots = Jackpot
    }
}
