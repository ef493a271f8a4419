namespace TelmeRia.Slot.Slot.Slot322.Config
{
    /// <summary>
    /// Service for slot322 conditions.
    /// </summary>
    public static class Slot322ConditionConstants
    {
        public const string IsFreeSpins = nameof(IsFreeSpins);
        public const string IsBonusSpin = nameof(IsBonusSpin);
    }
}
