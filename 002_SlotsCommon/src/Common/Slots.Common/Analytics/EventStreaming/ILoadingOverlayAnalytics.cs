/*
 * Reports a loading overlay being shown, with its context and type, and being hidden.
 */
namespace Slots.Common.Analytics.EventStreaming
{
    public interface ILoadingOverlayAnalytics
    {
        void OnOverlayShown(string context, string overlayType);

        void OnOverlayHidden();
    }
}
