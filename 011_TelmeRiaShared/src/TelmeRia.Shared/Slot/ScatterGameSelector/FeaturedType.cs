namespace TelmeRia.Slot.ScatterGameSelector;

public enum FeaturedType
{
    None,
    Bonus,
    FreeSpins,
    Coins,
    Respins
}
