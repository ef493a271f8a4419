/*
 * Error kinds passed to IMessagingMatchingApiObserver.Error, each named after the request or
 * response step that failed.
 */
namespace Messaging.Matching
{
    public enum MessagingMatchingApiError
    {
        RequestFailed,
        NonSuccessStatusCode,
        ReadResponseFailed,
        DeserializeFailed,
        NonSuccessResponse,
        InvalidResponse,
    }
}
