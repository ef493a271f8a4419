namespace TelmeRia.Slot.Slot.Slot231.Features
{
    /// <summary>
    /// Creates the random feature of slot 231 that a free spins mode shows (multiplier, wild reels, wilds, or a mix of them).
    /// </summary>
    public interface ISlot231RandomFeatureFactory
    {
        ISlot231RandomFeatureProcessor Create(int freeSpinsMode);
    }
}
