namespace TelmeRia.Slot.Slot.Slot101
{
    /// <summary>
    /// Drawable indexes of 101 that its mystery wilds components give a stopped icon: Sticky, the sticky wild
    /// (Slot101Constants.StickyWildIcon).
    /// </summary>
    public enum SlotIconIndex
    {
        Sticky = Slot101Constants.StickyWildIcon
    }
}
