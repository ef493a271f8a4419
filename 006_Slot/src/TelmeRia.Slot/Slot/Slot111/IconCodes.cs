namespace TelmeRia.Slot.Slot.Slot111
{
    /// <summary>
    /// Slot111's icon ids by their codes: V18 is the progressive icon, V19 its fake (Slot111Helper).
    /// </summary>
    internal static class IconCodes
    {
        public const int V18 = Slot111Helper.ProgressiveIconId;
        public const int V19 = Slot111Helper.ProgressiveIconFakeId;
    }
}
