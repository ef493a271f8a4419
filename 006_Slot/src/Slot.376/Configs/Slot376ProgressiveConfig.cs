namespace TelmeRia.Slot.Slot.Slot376.Configs
{
    public class Slot376ProgressiveConfig
    {
        /// <summary>
        /// The progression value at which a reel's wild progress by bet is full.
        /// </summary>
        public int MaxProgression { get; set; } = 3;
    }
}
