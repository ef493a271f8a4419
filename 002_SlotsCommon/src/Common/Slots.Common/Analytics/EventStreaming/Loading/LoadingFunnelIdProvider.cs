using System;

namespace Slots.Common.Analytics.EventStreaming.Loading
{
    /// <summary>
    /// The id of this load of the app (its loading funnel): one per process, so every loading event of one start
    /// carries the same id.
    /// </summary>
    public static class LoadingFunnelIdProvider
    {
        private static readonly Lazy<string> LoadingFunnelId = new Lazy<string>(() => Guid.NewGuid().ToString("N"));

        public static string GetLoadingFunnelId() => LoadingFunnelId.Value;
    }
}
