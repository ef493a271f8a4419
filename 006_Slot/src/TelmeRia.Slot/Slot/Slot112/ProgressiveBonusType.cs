namespace TelmeRia.Slot.Slot.Slot112
{
    /// <summary>The mini game ids of slot 112's progressive bonuses (the silver and the gold pick game).</summary>
    internal enum ProgressiveBonusType
    {
        VIVA_SILVER = 12,
        VIVA_GOLD = 13
    }
}
