namespace TelmeRia.Core.ReelNetAPI.Model
{
    /// <summary>
    /// Free spins left in the current round, and whether this spin began them.
    /// </summary>
    public class FreeSpin
    {
        public int Count { get; set; }
        public bool IsBegin { get; set; }
    }
}
