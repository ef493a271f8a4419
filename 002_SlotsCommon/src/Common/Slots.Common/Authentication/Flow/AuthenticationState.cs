namespace Slots.Common.Authentication.Flow
{
    public enum AuthenticationState
    {
        /// <summary>
        /// When we do not have anyone of service types: fcs, one connect.
        /// </summary>
        NotAuthenticated = -1,

        /// <summary>
        /// Our own service within valid AuthToken
        /// </summary>
        Standalone = 0,

        /// <summary>
        /// FCS is a system which was built on Facebook's SDK
        /// </summary>
        SocialNetwork,

        /// <summary>
        /// A new service, 
        /// valid AccessToken is a sole sign we use to recognize that we should use it while doing requests. 
        /// </summary>
        OneConnect,

        /// <summary>
        /// IOS Apple sign in service
        /// </summary>
        Apple,

        Google
    }
}
