/*
 * Tracks a deeplink: InitialTracking takes a url and cmp, Url and LinkType expose the link, and
 * LoginTracking reports an authentication state.
 */
using Slots.Common.Authentication.Flow;

namespace Slots.Common.Analytics.EventStreaming
{
    public interface IDeeplinkEventStream
    {
        string Url { get; }
        string LinkType { get; }
        void InitialTracking(string url, string cmp);
        void LoginTracking(AuthenticationState state);
    }
}
