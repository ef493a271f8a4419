/*
 * Synchronous contract that reports the time left until gift sending and whether it has finished.
 */
using System;

namespace Slots.Common.API
{
    public interface ITimeToNextGiftsSending
    {
        TimeSpan GetTimeToFinish();
        bool FinishedUp();
    }
}
