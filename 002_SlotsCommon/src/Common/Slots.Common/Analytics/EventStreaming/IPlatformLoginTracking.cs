/*
 * Reports a login's authentication state together with its funnel id, link type and url.
 */
using Slots.Common.Authentication.Flow;

namespace Slots.Common.Analytics.EventStreaming
{
    public interface IPlatformLoginTracking
    {
        void LoginTracking(AuthenticationState state, string funnelId, string linkType, string url);
    }
}
