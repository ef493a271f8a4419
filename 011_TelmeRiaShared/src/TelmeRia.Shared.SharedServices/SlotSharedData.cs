namespace TelmeRia.Shared.SharedServices
{
    /// <summary>
    /// The data a slot shares between its parts through <see cref="ISlotSharedDataStorage"/>; each member's name is
    /// the tag it is stored under (callers write and read it by nameof).
    /// </summary>
    public class SlotSharedData
    {
        public bool IsFastSpinFeatureEnabled { get; set; }
    }
}
