using System;

namespace Messaging
{
    /// <summary>
    /// How often and after what lockout a lost connection is tried again.
    /// </summary>
    public interface IBackoffConfiguration
    {
        int MaxAttempts { get; }

        TimeSpan GetLockout(int reconnectCount);
    }
}
