namespace TelmeRia.Shared.SharedSlot
{
    /// <summary>The special win types of the shared slot's spin answer (SpecialWin.type), as the SDK names them.</summary>
    public static class Win
    {
        public const string NORMAL = "NORMAL";
    }
}
