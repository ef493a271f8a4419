/*
 * Backoff policy whose lockout rises along a half-cosine curve from zero to a maximum over the
 * first initialAttempts reconnects and then stays there; the attempt limit is set separately.
 */
using System;
using Messaging;

namespace Slots.Common.Messaging
{
    /// <summary>
    /// https://mathworld.wolfram.com/HorizontalAsymptote.html
    /// </summary>
    public sealed class HorizontalAsymptoteBackoffConfiguration : IBackoffConfiguration
    {
        private readonly double _maxLockout;
        private readonly int _initialAttempts;
        private readonly int _maxAttempts;

        public HorizontalAsymptoteBackoffConfiguration(TimeSpan maxLockout, int initialAttempts, int maxAttempts)
        {
            _maxLockout = maxLockout.TotalSeconds;
            _initialAttempts = initialAttempts;
            _maxAttempts = maxAttempts;
        }

        public int MaxAttempts => _maxAttempts;

        public TimeSpan GetLockout(int reconnectCount)
        {
            // With maxLockout 10 s and initialAttempts 4, a count of 0 gives 0 s, 2 gives 5 s, and
            // 4 or more gives 10 s, since the count is clamped to initialAttempts.
            return TimeSpan.FromSeconds(_maxLockout * EaseOut(Math.Min(reconnectCount, _initialAttempts), _initialAttempts));
        }

        private static double EaseOut(float r, float max)
        {
            return 0.5 * (1 - Math.Cos(Math.PI * r / max));
        }
    }
}
