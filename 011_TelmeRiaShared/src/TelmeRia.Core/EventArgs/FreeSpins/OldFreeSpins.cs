namespace TelmeRia.Core.EventArgs.FreeSpins
{
    /// <summary>
    /// The older free spins event: a free spin goes on (FreeSpin is false for the first one) in the free spins mode;
    /// listeners that need time take a reference on the awaiter and release it when done.
    /// </summary>
    public class OldFreeSpins
    {
        public OldFreeSpins(Awaiter awaiter, bool freeSpin, int freeSpinModeId = 0)
        {
            Awaiter = awaiter;
            FreeSpin = freeSpin;
            FreeSpinModeId = freeSpinModeId;
        }

        public Awaiter Awaiter { get; }
        public bool FreeSpin { get; }
        public int FreeSpinModeId { get; }
    }
}
