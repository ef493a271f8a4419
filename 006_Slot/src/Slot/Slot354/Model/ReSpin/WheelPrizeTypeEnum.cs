namespace TelmeRia.Slot.Slot.Slot354.Model.ReSpin
{
    public enum WheelPrizeTypeEnum
    {
        Jackpot,
        Coins
    }
}
