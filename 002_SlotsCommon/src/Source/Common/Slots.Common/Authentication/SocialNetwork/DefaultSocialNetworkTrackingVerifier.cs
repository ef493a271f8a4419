/*
 * Default verifier: tracking always counts as approved and limited login as disabled.
 */
namespace Slots.Common.Authentication.SocialNetwork
{
    public class DefaultSocialNetworkTrackingVerifier : ISocialNetworkTrackingVerifier
    {
        public bool DoesUserApproveTracking { get { return true; } }
        public bool IsLimitedLoginEnabled { get { return false; } }
    }
}
