namespace TelmeRia.Shared.Slot.Components.FallenIcons
{
    public enum FallenIconType
    {
        Common = 0,
        Progressive = 1,
        CashIcon = 2,
        Jackpot = 3,
    }
}
