namespace TelmeRia.Core.ReelNetAPI.Model
{
    /// <summary>
    /// Which flows of a spin (level experience, extra win) run without waiting for the spin to end.
    /// </summary>
    public class AsyncFlowModel
    {
        public bool LevelExperience { get; set; }
        public bool ExtraWin { get; set; }
    }
}
