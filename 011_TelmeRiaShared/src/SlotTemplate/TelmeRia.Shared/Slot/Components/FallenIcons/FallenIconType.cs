namespace TelmeRia.Shared.Slot.Components.FallenIcons
{
    public enum FallenIconType
    {
        Common = 0,
        Progressive = 1,
        CashIcon = 2,
        Jackpot = 3,

        // the prize types 245's and 288's modules name (values a guess)
        Stars = 4,
        TopLine = 5,
        Regular = 6,
        Null = 7,
    }
}
