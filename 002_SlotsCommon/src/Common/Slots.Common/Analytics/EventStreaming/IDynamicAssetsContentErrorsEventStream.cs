/*
 * Logs a dynamic-asset error with its application error type, a description and arbitrary extra
 * data.
 */
namespace Slots.Common.Analytics.EventStreaming
{
    public interface IDynamicAssetsContentErrorsEventStream
    {
        void LogAssetError(ApplicationErrorsEventType eventType, string errorDescription, object additionalData);
    }
}
