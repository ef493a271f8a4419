/*
 * Front end for the user-service API: pre-login, merge and credential queries pass straight
 * through, while every login variant funnels into one routine that also records the new session.
 * LoginInternalAsync awaits the API login, tells the loading event stream the request was sent,
 * stores the returned session in SessionManager and publishes an AuthenticationSessionChangedEvent
 * carrying it. Callers get the raw response back after those side effects.
 */
namespace Slots.Common.Authentication
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using API;
    using API.Model.UserService;
    using Model;
    using System;

    using Analytics.EventStreaming.Loading;



    using Flow;

    public class UserService
    {
        private readonly SessionManager _sessionManager;
        private readonly IEventPublisher _eventPublisher;
        private readonly IUserServiceApi _userServiceApi;
        private readonly GameLoadingEventStream _loadingEventStream;

        public UserService(SessionManager sessionManager, IEventPublisher eventPublisher, IUserServiceApi userServiceApi, GameLoadingEventStream loadingEventStream)
        {
            _sessionManager = sessionManager;
            _eventPublisher = eventPublisher;
            _userServiceApi = userServiceApi;
            _loadingEventStream = loadingEventStream;
        }
        
        public Task<PreLoginApiResponse> PreLoginAsync()
        {
            return _userServiceApi.PreLoginAsync();
        }

        public Task<AuthenticationResultResponse> LoginStandaloneAsync()
        {
            // Standalone login sends no social or OneConnect info and never asks to merge.
            return LoginInternalAsync(AuthenticationState.Standalone);
        }

        public Task<AuthenticationResultResponse> LoginWithSocialNetworkAsync(SocialNetwork.SocialNetworkUserInfo userInfo, bool needMerge)
        {
            return LoginInternalAsync(AuthenticationState.SocialNetwork, userInfo, null, needMerge);
        }

        public Task<AuthenticationResultResponse> LoginOneConnectAsync(OneConnect.OneConnectUserInfo userInfo, bool needMerge)
        {
            return LoginInternalAsync(AuthenticationState.OneConnect, null, userInfo, needMerge);
        }

        public Task<GetMergeInfoApiResponse> GetMergeInfoAsync(SocialNetwork.SocialNetworkUserInfo userInfo, OneConnect.OneConnectUserInfo oneConnectUserInfo, CredentialType? mergeDirection)
        {
            return _userServiceApi.GetMergeInfoAsync(userInfo, oneConnectUserInfo, mergeDirection);
        }

        public Task<MergeApiResponse> MergeAsync(SocialNetwork.SocialNetworkUserInfo userInfo, OneConnect.OneConnectUserInfo oneConnectUserInfo, CredentialType? mergeDirection)
        {
            return _userServiceApi.MergeAsync(userInfo, oneConnectUserInfo, mergeDirection);
        }

        public async Task<IEnumerable<CredentialType>> GetActiveCredentialsAsync()
        {
            try
            {
                var response = await _userServiceApi.GetActiveCredentialsAsync();
                return response.ActiveCredentialTypes;
            }
            catch (Core.AppException)
            {
                // Only Core.AppException is turned into an empty sequence; any other failure still
                // propagates to the caller.
                return Enumerable.Empty<CredentialType>();
            }
        }

        /// <summary>
        /// If LoginAsync throws, none of the later steps run, so the session and listeners stay
        /// unchanged.
        /// </summary>
        private async Task<AuthenticationResultResponse> LoginInternalAsync(AuthenticationState state, SocialNetwork.SocialNetworkUserInfo userInfo = null, OneConnect.OneConnectUserInfo oneConnectUserInfo = null, bool needMerge = false)
        {
            var response = await _userServiceApi.LoginAsync(userInfo, oneConnectUserInfo, needMerge);
            // Reported only after the response arrives, so a failed login never records this step.
            _loadingEventStream.LoginRequestSent();
            // The session is stored before the event goes out, so it is already set when the event
            // is published.
            _sessionManager.Session = response.sessionInfo;
            // The call is not awaited, so LoginInternalAsync does not wait on it.
            _eventPublisher.SendMessageAsync(new AuthenticationSessionChangedEvent(response.sessionInfo));
            return response;
        }
    }
}
