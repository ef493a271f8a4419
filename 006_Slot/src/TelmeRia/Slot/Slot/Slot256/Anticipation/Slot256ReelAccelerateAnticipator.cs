/*
 * Reel anticipator that speeds up the anticipated reel and every reel to its right, using the
 * configured spin speed and acceleration duration. EndAnticipation makes no change.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.ReelEngineInfra;

namespace TelmeRia.Slot.Slot.Slot256.Anticipation
{
    public class Slot256ReelAccelerateAnticipator : IReelAnticipator
    {
        private readonly IReelEngine _reelEngine;
        private readonly int _reelIndex;
        private readonly IAnticipationConfig _config;

        public Slot256ReelAccelerateAnticipator(IReelEngine reelEngine, int reelIndex, IAnticipationConfig config)
        {
            _reelEngine = reelEngine;
            _reelIndex = reelIndex;
            _config = config;
        }

        public void StartAnticipation()
        {
            // Example: with five reels and reel index 2, reels 2, 3 and 4 change velocity. The
            // reels to the left keep their speed.
            for (var i = _reelIndex; i < _reelEngine.ReelConfig.ReelCount; i++)
            {
                _reelEngine.ChangeReelVelocity(i, _config.SpinSpeed, _config.AccelerationDuration);
            }
        }

        public void EndAnticipation()
        {
        }
    }
}
