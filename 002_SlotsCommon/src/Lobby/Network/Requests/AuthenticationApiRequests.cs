/*
 * Builds the login-related requests. Each authentication request starts from CreateAuthRequest,
 * which fills installation tracking from device info, AppsFlyer and the id service. The public
 * methods then set the credential. Standalone logins use the stored AuthenticationGuid; social
 * logins use the network user id and access token plus profile fields. Merge pairs a fresh social
 * login with a fresh standalone login.
 */
using Slots.Common.Authentication.Model;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;

namespace Slots.Common.Network.ApiRequests
{
	public partial class RequestFactory
    {
    	public PreLoginApiRequest PreLogin()
    	{
            // Sets the guid as the credential value but, unlike Login, does not set
            // credentialTypeId.
            var request = CreateAuthRequest<PreLoginApiRequest>(_deviceInfo.StandaloneClientType);
            request.credentialValue = _userSettings.AuthenticationGuid;
			return request;
    	}

    	public LoginApiRequest Login()
    	{
			var request = CreateAuthRequest<LoginApiRequest>(_deviceInfo.StandaloneClientType);
			request.credentialTypeId = CredentialType.Standalone;
            request.credentialValue = _userSettings.AuthenticationGuid;
			// Only the standalone login attaches the current session info.
			request.sessionInfo = _gameSession.SessionInfo;
			return request;
    	}

    	public LoginApiRequest LoginWithSocialNetwork(SocialNetworkUserInfo userInfo)
        {
			// Social logins use the social network client type rather than the standalone one.
			var request = CreateAuthRequest<LoginApiRequest>(_deviceInfo.SocialNetworkClientType);
			request.credentialTypeId = CredentialType.SocialNetwork;
			request.credentialValue = userInfo.Id;
			request.credentialAuthenticator = userInfo.AccessToken;
            // Replaces the empty social part made by CreateAuthRequest. Email usage counts as
            // authorized whenever the network gave a non-empty email.
            request.snAuthParametersRequest = new SocialNetworkParmetersRequestPart
            {
                emailUsageAuthorized = !string.IsNullOrEmpty(userInfo.Email),
                firstName = userInfo.FirstName,
                lastName = userInfo.LastName,
                appFriendsCount = userInfo.GameFriendsCount,
                snEmail = userInfo.Email,
                userCity = userInfo.City,
                userCountry = userInfo.Country,
                ageMin = userInfo.AgeMin,
                ageMax = userInfo.AgeMax,
                userGenderId = (int)userInfo.Gender
            };
			return request;
        }

		private T CreateAuthRequest<T>(ClientType clientType) where T : AuthenticationApiRequest, new()
		{
			var installTrackInfo = new InstallationTrackingParametersRequestPart
			{
				os = _deviceInfo.OsName + " " + _deviceInfo.OsVersion,
				device = _deviceInfo.DeviceName,
				version = _deviceInfo.ApplicationVersion,
				timeZoneOffset = _deviceInfo.TimeZoneOffset,
				carrier = _deviceInfo.Carrier,
				mcc = _deviceInfo.MCC,
				mnc = _deviceInfo.MNC,
				appsflyerId = _appsFlyerService.AppsFlyerId,
			};
            // The id service receives the tracking part before userAgent is filled in.
            _idService.InitializeAuthRequest(installTrackInfo);

            // Builds the user agent text from device name, hardware type, unique id, OS version
            // and app version.
            installTrackInfo.userAgent = string.Format("Mobile Casino Agent: device: {0}, dviceType: {1}, device id: {2}, OS version: {3}, client version: {4} ",
                _deviceInfo.DeviceName,
                _deviceInfo.HardwareDeviceType,
                _deviceInfo.DeviceUniqueIdentifier,
                _deviceInfo.OsVersion,
                _deviceInfo.ApplicationVersion);

            // languageId is fixed at 1, and an empty social part is attached so
            // snAuthParametersRequest is never null.
            var request = new T
			{
				languageId = 1,
				clientVersion = _deviceInfo.ApplicationVersion,
				clientTypeId = clientType,
                snAuthParametersRequest =  new SocialNetworkParmetersRequestPart(),
                installationTrackingParametersRequest = installTrackInfo
			};
			return request;
		}

        public MergeRequest Merge(SocialNetworkUserInfo userInfo)
        {
            // The social login is the target and the standalone guid login the source. Each is
            // built fresh with its own tracking part.
            return new MergeRequest
            {
                toAuthenticationRequest = LoginWithSocialNetwork(userInfo),
                fromAuthenticationRequest = Login()
            };
        }

        /// <summary>
        /// Sends the social profile fields with the social credential type, and no credential value
        /// or tracking data.
        /// </summary>
        public UpdateAuthPropertiesRequest UpdateAuthProperties(SocialNetworkUserInfo userInfo)
        {
            return new UpdateAuthPropertiesRequest
            {
                credentialTypeId = CredentialType.SocialNetwork,
                snAuthParametersRequest = new SocialNetworkParmetersRequestPart
                {
                    emailUsageAuthorized = !string.IsNullOrEmpty(userInfo.Email),
                    firstName = userInfo.FirstName,
                    lastName = userInfo.LastName,
                    appFriendsCount = userInfo.GameFriendsCount,
                    snEmail = userInfo.Email,
                    userCity = userInfo.City,
                    userCountry = userInfo.Country,
                    ageMin = userInfo.AgeMin,
                    ageMax = userInfo.AgeMax,
                    userGenderId = (int)userInfo.Gender
                },
            };
        }

        public ApiRequest GetUserInfo()
        {
            return new ApiRequest();
        }
    }
}
