namespace TelmeRia.Slot.Slot.Slot309.ReelsSetter
{
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Slot.Slot.Slot240.FreeSpins;

    /// <summary>
    /// Fills the regular engine of slot 309 with random icons: when the super free spins were restored (the regular
    /// engine got no response), it has none to show when the free spins end.
    /// </summary>
    public class Slot309RandomReelsSetter
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IInitialReelsSetter _reelsSetter;
        private readonly Slot309RandomReelsSetterConfig _config;

        public Slot309RandomReelsSetter(IMultiReelEngine multiReelEngine, IInitialReelsSetter reelsSetter, Slot309RandomReelsSetterConfig config)
        {
            _multiReelEngine = multiReelEngine;
            _reelsSetter = reelsSetter;
            _config = config;
        }

        public void SetReels()
        {
            _reelsSetter.SetRandom(_multiReelEngine.ReelEngines[_config.EngineIndex], _config.MinIconId, _config.MaxIconId);
        }
    }
}
