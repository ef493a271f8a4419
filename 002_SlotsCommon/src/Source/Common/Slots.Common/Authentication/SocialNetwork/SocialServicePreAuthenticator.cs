/*
 * Lets social sign-in start early and hands its result out once. PreAuthenticateAsync starts
 * authentication only when the other:EarlySocialAuthentication config value is true and a stored
 * social user exists, and it keeps the task without awaiting it. GetPreAuthenticatedUserInfo
 * returns that task on its first call and a null result after that.
 */
using System.Threading.Tasks;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;

namespace Slots.Common.Authentication.SocialNetwork
{
    public class SocialServicePreAuthenticator
    {
        private readonly UserSettings _userSettings;
        private readonly ISocialService _socialService;
        private readonly DynamicConfig _dynamicConfig;

        /// <summary>
        /// Starts as a completed null task, so a first read before any pre-authentication yields
        /// null.
        /// </summary>
        private Task<SocialNetworkUserInfo> _userInfo = Task.FromResult((SocialNetworkUserInfo)null);
        private bool _isValueUsed;

        public SocialServicePreAuthenticator(UserSettings userSettings, ISocialService socialService, DynamicConfig dynamicConfig)
        {
            _userSettings = userSettings;
            _socialService = socialService;
            _dynamicConfig = dynamicConfig;
        }

        public void PreAuthenticateAsync()
        {
            if (!_dynamicConfig.GetValueSafe<bool>("other:EarlySocialAuthentication"))
            {
                return;
            }

            if (_userSettings.SocialNetworkUserInfo == null)
            {
                return;
            }
            
            _userInfo = _socialService.AuthenticateAsync(false);
        }

        public Task<SocialNetworkUserInfo> GetPreAuthenticatedUserInfo()
        {
            // The flag is set even when no pre-authentication ran, so a call made before
            // PreAuthenticateAsync uses up the single hand-out and the later task is never
            // returned.
            if (_isValueUsed)
            {
                return Task.FromResult((SocialNetworkUserInfo)null);
            }
            _isValueUsed = true;

            return _userInfo;
        }
    }
}
