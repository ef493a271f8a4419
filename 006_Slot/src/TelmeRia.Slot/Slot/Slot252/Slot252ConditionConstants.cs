namespace TelmeRia.Slot.Slot.Slot252
{
    /// <summary>Names under which slot 252 registers its game mode conditions.</summary>
    public static class Slot252ConditionConstants
    {
        public const string RegularSpinsActive = nameof(RegularSpinsActive);
        public const string FreeSpinsActive = nameof(FreeSpinsActive);
        public const string ReSpinsActive = nameof(ReSpinsActive);
        public const string GiantReSpinsActive = nameof(GiantReSpinsActive);
    }
}
