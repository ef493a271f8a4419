namespace TelmeRia.Slot.Slot.Slot178
{
    /// <summary>
    /// The sounds of Slot178 that its sound component plays by kind.
    /// </summary>
    public enum Slot178SoundType
    {
        Icon33,
        MightyCashTrigger,
        MightyCashWin,
        MightyCashLanding,
        JackpotCoinsMini,
        JackpotCoinsMinor,
        JackpotCoinsMajor,
        JackpotCoinsSuper,
        JackpotCoinsGrand,
        Mini,
        Minor,
        Major,
        Super,
        Grand,
        CoinsFly,
        RespinCoinsFly
    }
}
