/*
 * Waits for one reel to stop, ending on the first Update that finds it has.
 */
using System.Linq;
using TelmeRia.Core;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions.Stop
{
    /// <summary>Lasts until the given reel of the engine has stopped (the engine's ReelStoped for that reel).</summary>
    public class WaitForReelStop : AbstractIntervalAction
    {
        private readonly IReelEngine _engine;
        private readonly int _reelIndex;
        private bool _stopped;

        public WaitForReelStop(IReelEngine engine, int reelIndex)
        {
            _engine = engine;
            _reelIndex = reelIndex;
            // The handler is removed only in End.
            _engine.ReelStoped += OnReelStoped;
        }

        private void OnReelStoped(int reelIndex)
        {
            if (reelIndex == _reelIndex)
                _stopped = true;
        }

        /// <summary>
        /// For a ReelEngine, a reel not in SpinningReels counts as stopped, including one that has
        /// not started yet; other engines rely on ReelStoped alone.
        /// </summary>
        private bool IsStopped => _stopped || _engine is ReelEngine engine && !engine.SpinningReels.Contains(_reelIndex);

        protected override bool Update(float elapsedTime, float lastUpdateTime) => IsStopped;

        public override void End()
        {
            _engine.ReelStoped -= OnReelStoped;
            base.End();
        }
    }
}
