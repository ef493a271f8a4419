namespace TelmeRia.Slot.Slot.Slot273
{
    /// <summary>
    /// Icon numbers of the 273 family that Slot281BuilderModule names: Wild (2), the accumulators' wild, and WD (3),
    /// which the module hands the free spins' parametric landing as its count of win icons. The values are read off
    /// Slot316BuilderModule, which passes the same arguments as literals (new int[] { 2 } and 3).
    /// </summary>
    public enum SlotIcon
    {
        Wild = 2,
        WD = 3
    }
}
