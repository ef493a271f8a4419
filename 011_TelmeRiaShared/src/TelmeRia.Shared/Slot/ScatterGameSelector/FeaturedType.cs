namespace TelmeRia.Slot.ScatterGameSelector;

public enum FeaturedType
{
    None,
    Bonus,
    FreeSpins,
    Coins,
    Respins,
    BonusWin,
    WildFinalStack,

    // the names other machines give the same features
    FreeSpin = FreeSpins,
    FreeGames = FreeSpins,
    ReSpin = Respins
}
