/*
 * Holds a social network profile with its tokens and picks the matching authenticator from it. A
 * non-empty access token yields the classic token authenticator; otherwise a non-empty
 * authentication token yields the limited-login one. Both are tagged with the device's client-type
 * string for social-network credentials.
 */
using System;
using Monosyne.Ext;
using Slots.Common.Authentication.Model;
using Slots.Common.Constants;
using UserService;
using UserService.Authenticators;
using XLog;
using Slots.Common.DeviceInfo;

namespace Slots.Common.Authentication.SocialNetwork
{
    public class SocialNetworkUserInfo
    {
        public SocialNetworkUserInfo() {}
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Id { get; set; }
        public string AccessToken { get; set; }
        public string AuthenticationToken { get; set; }
        public string Country { get; set; }
        public string City { get; set; }
        public SocialGender SocialGender { get; set; }
        public int GameFriendsCount { get; set; }

    }
    public static class SocialNetworkUserInfoExtensions
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("SocialNetworkUserInfoExtensions");

        public static IAuthenticator GetAuthenticator(this SocialNetworkUserInfo userInfo, ILantavexDeviceInfo deviceInfo)
        {
            // Order matters: when both tokens are set, the access token wins and the
            // authentication token is ignored.
            if (!userInfo.AccessToken.IsNullOrEmpty())
            {
                Log.Info("Facebook classic authenticator returned.");
                return new FacebookAccessToken(deviceInfo.GetClientType(CredentialType.SocialNetwork).String(), userInfo.AccessToken);
            }
            if (!userInfo.AuthenticationToken.IsNullOrEmpty())
            {
                Log.Info("Facebook limited authenticator returned.");
                return new FacebookLimitedLoginToken(deviceInfo.GetClientType(CredentialType.SocialNetwork).String(), userInfo.AuthenticationToken);
            }
           // Reached only when both tokens are null or empty. The thrown exception wraps a blank
           // inner Exception.
           throw new SocialNetworkAuthException("Both AccessToken and AuthenticationToken are empty.", new Exception());
        }
    }
}
