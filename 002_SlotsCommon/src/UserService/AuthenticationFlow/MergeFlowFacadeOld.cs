/*
 * Handles account merges for the old flow. GetMergeInfoAsync asks the server for merge info when
 * another identity already exists on the device. MergeAsync merges the identities that
 * AuthenticationFlowFacadeOld copied into AuthenticationUserContext before clearing them. Both
 * methods turn ApiRequestException into a null, empty or false result instead of throwing.
 */
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.API;
using Slots.Common.API.Model.UserService;
using Slots.Common.Authentication.Model;
using Slots.Common.Authentication.OneConnect;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using Slots.Common.Exceptions;
using XLog;

namespace Slots.Common.Authentication.Flow
{
    public class MergeFlowFacadeOld : IMergeFlowFacade
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger("MergeFlowFacadeOld");
        
        private readonly UserSettings _userSettings;
        private readonly API.UserService _authApi;
        private readonly AuthenticationUserContext _authUserContext;

        public MergeFlowFacadeOld(UserSettings userSettings, API.UserService userService, AuthenticationUserContext authUserContext)
        {
            _userSettings = userSettings;
            _authApi = userService;
            _authUserContext = authUserContext;
        }
        
        /// <summary>
        /// &amp;&amp; binds tighter than ||, so the lookup runs when a standalone account exists
        /// (AuthenticationGuid and SaAccountId both set), when another stored kind exists, or when
        /// Apple info is stored. Credential types other than the two listed, and a false condition,
        /// return null without making a request.
        /// </summary>
        public async Task<MergeFlowResult> GetMergeInfoAsync(CredentialType credentialType, CancellationToken token)
        {
            MergeFlowResult result = null;

            switch(credentialType)
            {
                case CredentialType.SocialNetwork:
                    if(_userSettings.AuthenticationGuid != null && _userSettings.SaAccountId != null || _userSettings.OneConnectUserInfo != null || _userSettings.AppleUserInfo != null)
                    {
                        // Passes requestTokenIfNotExist: false, unlike the login flows, which pass
                        // true.
                        var accountInfo = await _authUserContext.GetSocialNetworkUserInfo(requestTokenIfNotExist: false);
                        result = await GetMergeInfoAsync(accountInfo, _userSettings.OneConnectUserInfo, null, token, CredentialType.SocialNetwork);
                    }

                    break;

                case CredentialType.OneConnect:
                    if(_userSettings.AuthenticationGuid != null && _userSettings.SaAccountId != null || _userSettings.SocialNetworkUserInfo != null || _userSettings.AppleUserInfo != null)
                    {
                        var oneConnectUserInfo = await _authUserContext.GetOneConnectUserInfo(requestTokenIfNotExist: false);
                        result = await GetMergeInfoAsync(_userSettings.SocialNetworkUserInfo, oneConnectUserInfo, null, token, CredentialType.OneConnect);
                    }

                    break;
            }
            return result;
        }

        /// <summary>
        /// Error -34 yields a MergeFlowResult holding null merge info, while any other API error
        /// yields null, so callers can tell the two apart. Other exception types propagate.
        /// </summary>
        public async Task<MergeFlowResult> GetMergeInfoAsync(SocialNetworkUserInfo userInfo, OneConnectUserInfo oneConnectUserInfo, AppleUserInfo appleUserInfo, CancellationToken token, CredentialType? mergeDirection)
        {
            try
            {
                var mergeInfo = await _authApi.GetMergeInfoAsync(userInfo, oneConnectUserInfo, mergeDirection).ConfigureAwait(false);
                return new MergeFlowResult(mergeInfo)
                    .WithSocialNetworkUserInfo(userInfo)
                    .WithOneConnectUserInfo(oneConnectUserInfo);
            }
            catch(ApiRequestException ex)
            {
                Logger.Error("GetMergeInfoAsync FAIL", ex);

                if(ex.ErrorCode == -34)
                {
                    return new MergeFlowResult(null);
                }

                return null;
            }
        }
        

        /// <summary>
        /// A merge direction is sent only when both snapshots exist: OneConnect if the last
        /// attempted login was OneConnect, otherwise SocialNetwork. For example, a last try of
        /// OneConnect with both snapshots set sends OneConnect, and the social snapshot is then
        /// dropped. On success AuthenticationGuid is cleared and true is returned; an API error
        /// returns false with the snapshots untouched.
        /// </summary>
        public async Task<bool> MergeAsync(CredentialType lastCredentialTryToLogin, CancellationToken token)
        {
            try
            {
                CredentialType? mergeTargetType = null;
                
                if(_authUserContext.SocialNetworkUserInfoForMerge != null && _authUserContext.OneConnectUserInfoForMerge != null)
                {
                    mergeTargetType = lastCredentialTryToLogin == CredentialType.OneConnect ? CredentialType.OneConnect : CredentialType.SocialNetwork;
                }
                
                await _authApi.MergeAsync(_authUserContext.SocialNetworkUserInfoForMerge, _authUserContext.OneConnectUserInfoForMerge, mergeTargetType);

                // Keeps only the snapshot matching the kind just tried; any other kind keeps both
                // snapshots.
                switch(lastCredentialTryToLogin)
                {
                    case CredentialType.SocialNetwork:
                        _authUserContext.OneConnectUserInfoForMerge = null;
                        break;

                    case CredentialType.OneConnect:
                        _authUserContext.SocialNetworkUserInfoForMerge = null;
                        break;
                }

                _userSettings.AuthenticationGuid = null;
                return true;
            }
            catch(ApiRequestException ex)
            {
                Logger.Error("Merge failed", ex);
                return false;
            }
        }
    }
}
