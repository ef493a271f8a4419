/*
 * A single-reel anticipator that, when started, changes its reel's velocity to the configured spin
 * speed over the configured acceleration duration. Ending anticipation does nothing to the reel.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.ReelEngineInfra;

namespace TelmeRia.Slot.Slot.Slot369.Anticipation.Anticipators
{
    public class Slot369ReelAccelerateAnticipator : IReelAnticipator
    {
        private readonly IReelEngine _reelEngine;
        private readonly int _reelIndex = 0;
        private readonly IAnticipationConfig _config;

        public Slot369ReelAccelerateAnticipator(IReelEngine reelEngine, int reelIndex, IAnticipationConfig config)
        {
            _reelEngine = reelEngine;
            _reelIndex = reelIndex;
            _config = config;
        }

        public void StartAnticipation()
        {
            _reelEngine.ChangeReelVelocity(_reelIndex, _config.SpinSpeed, _config.AccelerationDuration);
        }

        public void EndAnticipation()
        {
        }
    }
}
