/*
 * Gives every event in a run one shared funnel id, taken once from the current Unix time in the
 * static constructor.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Loading
{
    public static class LoadingFunnelIdProvider
    {
        private static string _loadingFunnelId;

        static LoadingFunnelIdProvider()
        {
            _loadingFunnelId = EventStreamController.UnixTimeNow.ToString(CultureInfo.InvariantCulture);
        }

        public static string GetLoadingFunnelId()
        {
            return _loadingFunnelId;
        }
    }
}
