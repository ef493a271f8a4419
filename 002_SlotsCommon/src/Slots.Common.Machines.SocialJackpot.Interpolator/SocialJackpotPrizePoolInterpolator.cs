using System;

namespace Slots.Common.Machines.SocialJackpot.Interpolator
{
    /// <summary>
    /// The client-side amount of a social jackpot pool: between two server updates it moves from the amount shown
    /// to the new one over an interval (a short one for a speed update), so the pool grows smoothly. A pool whose
    /// new amount is not above the one shown is stopped.
    /// </summary>
    public class SocialJackpotPrizePoolInterpolator
    {
        private static readonly TimeSpan UpdateInterval = TimeSpan.FromSeconds(10);
        private static readonly TimeSpan SpeedUpdateInterval = TimeSpan.FromSeconds(1);

        private readonly Func<DateTime> _now;
        private double _from;
        private double _to;
        private DateTime _startTime;
        private TimeSpan _interval;

        public SocialJackpotPrizePoolInterpolator(double startValue)
            : this(startValue, () => DateTime.UtcNow)
        {
        }

        public SocialJackpotPrizePoolInterpolator(double startValue, Func<DateTime> now)
        {
            _now = now;
            _from = startValue;
            _to = startValue;
            _startTime = now();
            _interval = UpdateInterval;
        }

        public bool IsStopped => _to <= _from;

        public double Value
        {
            get
            {
                if (IsStopped)
                    return _to;
                double progress = (_now() - _startTime).TotalMilliseconds / _interval.TotalMilliseconds;
                return progress >= 1 ? _to : _from + (_to - _from) * Math.Max(0, progress);
            }
        }

        public void UpdateNextValue(double nextValue, bool isSpeedUpdate)
        {
            _from = Value;
            _to = nextValue;
            _startTime = _now();
            _interval = isSpeedUpdate ? SpeedUpdateInterval : UpdateInterval;
        }
    }
}
