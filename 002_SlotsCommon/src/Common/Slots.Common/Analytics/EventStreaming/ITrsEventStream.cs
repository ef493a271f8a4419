/*
 * Reports the GDPR popup opening and closing, and popup errors with a description and extra data.
 */
namespace Slots.Common.Analytics.EventStreaming
{
    public interface ITrsEventStream
    {

        void GdprPopupOpen();

        void GdprPopupClosed();

        void GdrpPopupError(string errorDescription, string additionalData);
    }
}
