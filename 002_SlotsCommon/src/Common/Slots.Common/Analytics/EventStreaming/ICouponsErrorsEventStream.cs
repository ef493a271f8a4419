/*
 * Reports a failure to collect a gift or to send one, each as an error string.
 */
namespace Slots.Common.Analytics.EventStreaming
{
    public interface ICouponsErrorsEventStream
    {
        void CollectGiftFailed(string error);
        void GiftSendFailed(string error);
    }
}
