/*
 * Waits for one reel to reach speed, ending on the first Update that finds it has.
 */
using System.Linq;
using TelmeRia.Core;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions.Spin
{
    /// <summary>Lasts until the given reel of the engine has sped up (the engine's ReelAccelerated for that reel).</summary>
    public class WaitForReelAccelerate : AbstractIntervalAction
    {
        private readonly IReelEngine _engine;
        private readonly int _reelIndex;
        private bool _accelerated;

        public WaitForReelAccelerate(IReelEngine engine, int reelIndex)
        {
            _engine = engine;
            _reelIndex = reelIndex;
            // Subscribes when constructed and unsubscribes only in End, so the flag can be set
            // before the action starts running.
            _engine.ReelAccelerated += OnReelAccelerated;
        }

        private void OnReelAccelerated(int reelIndex)
        {
            if (reelIndex == _reelIndex)
                _accelerated = true;
        }

        /// <summary>
        /// For a ReelEngine, a reel already listed in SpinningReels also counts, which covers a
        /// signal raised before construction; other engines rely on the event alone.
        /// </summary>
        private bool IsAccelerated => _accelerated || _engine is ReelEngine engine && engine.SpinningReels.Contains(_reelIndex);

        protected override bool Update(float elapsedTime, float lastUpdateTime) => IsAccelerated;

        public override void End()
        {
            _engine.ReelAccelerated -= OnReelAccelerated;
            base.End();
        }
    }
}
