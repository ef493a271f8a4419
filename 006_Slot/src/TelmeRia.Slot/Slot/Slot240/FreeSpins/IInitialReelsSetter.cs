namespace TelmeRia.Slot.Slot.Slot240.FreeSpins
{
    using TelmeRia.Core;

    /// <summary>
    /// Sets the stopped icons of a reel engine that no response has filled (as after the free spins are restored on
    /// another engine): random icons between two icon ids.
    /// </summary>
    public interface IInitialReelsSetter
    {
        void SetRandom(ReelEngine engine, int minIconId, int maxIconId);
    }
}
