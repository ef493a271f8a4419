/*
 * Speeds up one reel when anticipation starts by asking the reel engine to change that reel's
 * velocity to the given speed over the acceleration duration.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.ReelEngineInfra;

namespace TelmeRia.Shared.Slot.Anticipation.ReelAnticipator
{
    public class ReelAccelerateAnticipator : IReelAnticipator
    {
        private readonly int _reelIndex;
        private readonly int _spinSpeed;
        private readonly int _accelerationDuration;
        private readonly IReelEngine _reelEngine;

        public ReelAccelerateAnticipator(IReelEngine reelEngine, int reelIndex, int spinSpeed, int accelerationDuration)
        {
            _reelEngine = reelEngine;
            _reelIndex = reelIndex;
            _spinSpeed = spinSpeed;
            _accelerationDuration = accelerationDuration;
        }

        public void StartAnticipation()
        {
            _reelEngine.ChangeReelVelocity(_reelIndex, _spinSpeed, _accelerationDuration);
        }

        /// <summary>
        /// Ending does nothing, so the reel keeps the velocity set at start unless other code
        /// changes it.
        /// </summary>
        public void EndAnticipation()
        { }
    }
}
