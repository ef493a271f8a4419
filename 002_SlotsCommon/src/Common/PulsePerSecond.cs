/*
 * Turns per-frame pulses into a Pulsate event raised at most once per second. The first frame with
 * a subscriber fires at once, since the timestamp starts at DateTime.MinValue. Each gap is
 * measured from the previous firing, so 16 ms frames give gaps of 1.000 to about 1.016 s.
 */
namespace Slots.Common.Timer
{
    using System;
    using Monosyne;

    public class PulsePerSecond : IPulsePerSecond
    {
        private DateTime _lastPulsateTime = DateTime.MinValue;

        private readonly TimeSpan _pulsateInterval = TimeSpan.FromSeconds(1);

        private readonly IFramePulse _framePulse;

        public event Action Pulsate;

        public PulsePerSecond(IFramePulse framePulse)
        {
            _framePulse = framePulse;
            _framePulse.FramePulsate += OnFramePulsate;
        }
        
        private void OnFramePulsate(float frameTime)
        {
            if (Pulsate != null && DateTime.UtcNow - _lastPulsateTime >= _pulsateInterval)
            {
                Pulsate.Invoke();

                _lastPulsateTime = DateTime.UtcNow;
            }
        }
    }
}
