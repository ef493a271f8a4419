/*
 * Waits for all reels to stop, ending on the first Update that finds they have.
 */
using TelmeRia.Core;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions.Stop
{
    /// <summary>Lasts until every reel of the engine has stopped (the engine's SlotsStoped).</summary>
    public class WaitForSlotStop : AbstractIntervalAction
    {
        private readonly IReelEngine _engine;
        private bool _stopped;

        public WaitForSlotStop(IReelEngine engine)
        {
            _engine = engine;
            _engine.SlotsStoped += OnSlotsStoped;
        }

        private void OnSlotsStoped() => _stopped = true;

        /// <summary>
        /// For a ReelEngine, an empty SpinningReels also counts, so the wait ends at once if no
        /// reel is spinning when it runs; other engines need SlotsStoped.
        /// </summary>
        private bool IsStopped => _stopped || _engine is ReelEngine engine && engine.SpinningReels.Count == 0;

        protected override bool Update(float elapsedTime, float lastUpdateTime) => IsStopped;

        public override void End()
        {
            _engine.SlotsStoped -= OnSlotsStoped;
            base.End();
        }
    }
}
