namespace TelmeRia.Slot.Common
{
    /// <summary>
    /// The icons of slot 140 that its module names (Slot140BuilderModule): the sticky wild, the progression's icon (the
    /// dragon king) and its substitute (the merpbeast king). The ids are guesses (the sticky wild is the usual wild 2).
    /// </summary>
    internal static class Icons
    {
        public const int StickyWild = 2;
        public const int DragonKing = 3;
        public const int MerpbeastKing = 4;
    }
}
