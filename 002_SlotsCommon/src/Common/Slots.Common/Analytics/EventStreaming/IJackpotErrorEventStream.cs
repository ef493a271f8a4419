/*
 * Reports an invalid operation during a jackpot update, given as an error string.
 */
namespace Slots.Common.Analytics.EventStreaming
{
    public interface IJackpotErrorEventStream
    {
        void JackpotUpdateInvalidOperation(string error);
    }
}
