namespace TelmeRia.Slot.Slot.Slot390.ReSpins
{
    /// <summary>
    /// The respins modes of slot 390 (the spin answer's respins mode id, 1 to 7 as in Slot390ReSpinsConfig), by name: each mode's
    /// processors are registered under its id as text, which CommonReSpinsWorker matches with the answer's ReSpinModeId.
    /// Which name stands for which id is a guess (their order).
    /// </summary>
    public static class ReSpinsType
    {
        public const int BlueLevels = 1;
        public const int FruitFrenzy = 2;
        public const int SecretAgent = 3;
        public const int Baseball = 4;
        public const int Circus = 5;
        public const int Racing = 6;
        public const int Golf = 7;
    }
}
