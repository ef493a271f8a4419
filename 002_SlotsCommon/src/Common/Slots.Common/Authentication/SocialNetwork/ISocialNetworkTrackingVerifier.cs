namespace Slots.Common.Authentication.SocialNetwork
{
    public interface ISocialNetworkTrackingVerifier
    {
        /// <summary>
        /// Initial setting, defines whether we should approve tracking with usage of Apple limit login setting or not.
        /// This value does not required that tracking was future approved via UI with opening popup of Apple.
        /// </summary>
        bool IsLimitedLoginEnabled { get; }

        /// <summary>
        /// Does user approve that we could use his tracking info for aggregating analytics or some ad campaigns.
        /// </summary>
        bool DoesUserApproveTracking { get; }
    }
}
