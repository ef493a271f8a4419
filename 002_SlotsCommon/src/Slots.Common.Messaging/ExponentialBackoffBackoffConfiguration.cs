/*
 * Backoff policy with a fixed attempt limit and a lockout that roughly doubles with each
 * reconnect.
 */
using System;
using Messaging;

namespace Slots.Common.Messaging
{
    public sealed class ExponentialBackoffBackoffConfiguration : IBackoffConfiguration
    {
        private readonly int _maxAttempts;

        public ExponentialBackoffBackoffConfiguration(int maxAttempts)
        {
            _maxAttempts = maxAttempts;
        }

        public int MaxAttempts => _maxAttempts;

        public TimeSpan GetLockout(int reconnectCount)
        {
            // Lockout is 0.5·(2^(n+1)−1) seconds: n=0 gives 0.5 s, n=1 gives 1.5 s, n=2 gives 3.5
            // s, with no upper cap.
            return TimeSpan.FromSeconds(0.5 * (Math.Pow(2, reconnectCount + 1) - 1));
        }
    }
}
