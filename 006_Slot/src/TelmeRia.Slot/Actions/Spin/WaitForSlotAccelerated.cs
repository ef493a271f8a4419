/*
 * Waits for the whole slot to reach speed, ending on the first Update that finds it has.
 */
using TelmeRia.Core;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions.Spin
{
    /// <summary>Lasts until the engine's reels have sped up (the engine's SlotsAccelerated).</summary>
    public class WaitForSlotAccelerated : AbstractIntervalAction
    {
        private readonly IReelEngine _engine;
        private bool _accelerated;

        public WaitForSlotAccelerated(IReelEngine engine)
        {
            _engine = engine;
            _engine.SlotsAccelerated += OnSlotsAccelerated;
        }

        private void OnSlotsAccelerated() => _accelerated = true;

        /// <summary>
        /// For a ReelEngine, any reel at all in SpinningReels is enough; other engines rely on the
        /// SlotsAccelerated event alone.
        /// </summary>
        private bool IsAccelerated => _accelerated || _engine is ReelEngine engine && engine.SpinningReels.Count > 0;

        protected override bool Update(float elapsedTime, float lastUpdateTime) => IsAccelerated;

        public override void End()
        {
            // Unsubscribes so the engine stops calling back into a finished action.
            _engine.SlotsAccelerated -= OnSlotsAccelerated;
            base.End();
        }
    }
}
