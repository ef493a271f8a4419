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

        // Slot 138's icons that its module names (Slot138BuilderModule): the wilds, the scatters (the coin, the free spin)
        // and the purple free spin its free spins panel counts. The ids are guesses on Slot138Constants (the wild 2, the
        // x2 and x3 wilds 3 and 4 and their substitutes 22 and 23, the scatters 1 and 21, the collectible 16).
        public const int Wild = 2;
        public const int Bancnote1 = 3;
        public const int Bancnote2 = 4;
        public const int Bancnote3 = 22;
        public const int Seven = 23;
        public const int Coin = 1;
        public const int FreeSpin = 21;
        public const int FreeSpinPurple = 16;
    }
}
