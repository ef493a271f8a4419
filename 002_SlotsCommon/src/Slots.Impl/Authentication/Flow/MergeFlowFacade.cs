/*
 * Checks whether a new credential (social network, OneConnect, Apple or Google) can be connected
 * to the current account, then performs that connection. The credential-type overload collects the
 * new credential's user info together with the stored infos of the other kinds. It then hands them
 * to the detailed overload, which asks the user service to evaluate the connect and wraps the
 * answer in a MergeFlowResult. MergeAsync connects using the auth context's ...ForMerge infos. On
 * success it publishes a SessionLostEvent and clears the stored authentication GUID. The result
 * classes at the end carry these outcomes back to the login flow.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Psf.Api.Exceptions;
using Slots.Common.API.Model.UserService;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Authentication.Model;
using Slots.Common.Authentication.OneConnect;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using UserService;
using UserService.API.Exceptions;
using UserService.Authenticators;
using XLog;
using GetMergeInfoApiResponse = Slots.Common.API.Model.UserService.GetMergeInfoApiResponse;

namespace Slots.Common.Authentication.Flow
{
	public class MergeFlowFacade : IMergeFlowFacade
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MergeFlowFacade));

		private readonly IUserServiceFacade _userService;
		private readonly ILantavexDeviceInfo _deviceInfo;
		private readonly AuthenticationUserContext _authUserContext;
		private readonly UserSettings _userSettings;
		private readonly IGameSession _gameSession;
		private readonly IEventPublisher _eventPublisher;

		public MergeFlowFacade(IUserServiceFacade userService, ILantavexDeviceInfo deviceInfo,
			AuthenticationUserContext authUserContext, UserSettings userSettings,
			IGameSession gameSession, IEventPublisher eventPublisher)
		{
			_userService = userService;
			_deviceInfo = deviceInfo;
			_authUserContext = authUserContext;
			_userSettings = userSettings;
			_gameSession = gameSession;
			_eventPublisher = eventPublisher;
		}

		/// <summary>
		/// Returns null when the case's condition fails or when the type matches no case.
		/// </summary>
		public async Task<MergeFlowResult> GetMergeInfoAsync(CredentialType credentialType, CancellationToken token)
		{
			MergeFlowResult result = null;
			switch (credentialType)
			{
				case CredentialType.SocialNetwork:
					// The && binds tighter than ||, so the branch runs when GUID and SaAccountId
					// are both set. It also runs when any one of the OneConnect, Apple or Google
					// infos is stored.
					if (_userSettings.AuthenticationGuid != null
					    && _userSettings.SaAccountId != null
					    || _userSettings.OneConnectUserInfo != null
					    || _userSettings.AppleUserInfo != null
					    || _userSettings.GoogleUserInfo != null)
					{
						// Only the credential being merged is fetched from the auth context. The
						// other three come from settings.
						var socialNetworkUserInfo = await _authUserContext.GetSocialNetworkUserInfo(false);
						result = await GetMergeInfoAsync(
							socialNetworkUserInfo, 
							_userSettings.OneConnectUserInfo, 
							_userSettings.AppleUserInfo, 
							_userSettings.GoogleUserInfo, 
							token, 
							CredentialType.SocialNetwork
						);
					}

					break;
				case CredentialType.OneConnect:
					if (_userSettings.AuthenticationGuid != null
					    && _userSettings.SaAccountId != null
					    || _userSettings.SocialNetworkUserInfo != null
					    || _userSettings.AppleUserInfo != null
					    || _userSettings.GoogleUserInfo != null)
					{
						var oneConnectUserInfo = await _authUserContext.GetOneConnectUserInfo(false);
						result = await GetMergeInfoAsync(
							_userSettings.SocialNetworkUserInfo, 
							oneConnectUserInfo, 
							_userSettings.AppleUserInfo, 
							_userSettings.GoogleUserInfo, 
							token, 
							CredentialType.OneConnect
						);
					}

					break;
				case CredentialType.Apple:
					if (_userSettings.AuthenticationGuid != null
					    && _userSettings.SaAccountId != null
					    || _userSettings.AppleUserInfo != null
					    || _userSettings.OneConnectUserInfo != null
					    || _userSettings.GoogleUserInfo != null)
					{
						// The Apple case reads its info from settings instead of asking the auth
						// context.
						var appleUserInfo = _userSettings.AppleUserInfo;
						result = await GetMergeInfoAsync(
							_userSettings.SocialNetworkUserInfo, 
							_userSettings.OneConnectUserInfo, 
							appleUserInfo, 
							_userSettings.GoogleUserInfo, 
							token, 
							CredentialType.Apple
						);
					}
					break;
				case CredentialType.Google:
					// This Google condition checks Apple, OneConnect and Google infos, not the
					// social network one.
					if (_userSettings.AuthenticationGuid != null
					    && _userSettings.SaAccountId != null
					    || _userSettings.AppleUserInfo != null
					    || _userSettings.OneConnectUserInfo != null
					    || _userSettings.GoogleUserInfo != null)
					{
						var googleUserInfo = await _authUserContext.GetGoogleUserInfo(false, token);
						result = await GetMergeInfoAsync(
							_userSettings.SocialNetworkUserInfo, 
							_userSettings.OneConnectUserInfo, 
							_userSettings.AppleUserInfo, 
							googleUserInfo, 
							token, 
							CredentialType.Google
						);
					}
					break;
			}

			return result;
		}
		
		public async Task<MergeFlowResult> GetMergeInfoAsync(SocialNetworkUserInfo userInfo, OneConnectUserInfo oneConnectUserInfo,
			AppleUserInfo appleUserInfo, GoogleUserInfo googleUserInfo, CancellationToken token, CredentialType? mergeDirection)
		{
			Log.Info("GetMergeInfoAsync flow ...");
			// Without SaAccountId nothing is evaluated. Callers get the same null they get on an
			// ApiResponseException.
			if (_userSettings.SaAccountId == null)
				return null;

			try
			{
				ConnectEvaluationResult result;
				// Null or any direction besides the three listed falls to the Apple branch, so
				// appleUserInfo must be non-null then. Each chosen branch dereferences its own
				// info, for example userInfo here.
				if (mergeDirection == CredentialType.SocialNetwork)
				{
					result = await _userService.EvaluateConnectAsync(userInfo.GetAuthenticator(_deviceInfo), token);
				}
				else if (mergeDirection == CredentialType.OneConnect)
				{
					result = await _userService.EvaluateConnectAsync(
						new OneConnectAccessToken(_deviceInfo.GetClientType(CredentialType.OneConnect).String(), oneConnectUserInfo.Token), token);
				}
				else if (mergeDirection == CredentialType.Google)
				{
					result = await _userService.EvaluateConnectAsync(
						new GoogleIdToken(_deviceInfo.GetClientType(CredentialType.Google).String(), googleUserInfo.Token), token);
				}
				else
				{
					result = await _userService.EvaluateConnectAsync(
						new AppleIdToken(_deviceInfo.GetClientType(CredentialType.Apple).String(), appleUserInfo.Token), token);
				}

				return new MergeFlowResult(
					new GetMergeInfoApiResponse
					{
						AvailableMerges = result.ConnectAvailable != false ? 1 : 0,
						DisplayAvailableMerges = false,
					}
				)
				.WithSocialNetworkUserInfo(userInfo)
				.WithOneConnectUserInfo(oneConnectUserInfo)
				.WithAppleUserInfo(appleUserInfo)
				.WithGoogleUserInfo(googleUserInfo);
			}
			catch (MergeLimitReachedException)
			{
				// An empty result has null MergeResultInfo, so MergeLimitReached is true and
				// IsMergeAvailable is false. Callers can tell a limit hit from an API failure,
				// which returns null.
				return new MergeFlowResult();
			}
			catch (UserReachedConnectLimitException)
			{
				return new MergeFlowResult();
			}
			catch (ApiResponseException ex)
			{
				// Exceptions other than these three types propagate to the caller.
				Log.Error("GetMergeInfoAsync FAIL", ex);
				return null;
			}
		}

		public async Task<bool> MergeAsync(CredentialType credentialTryToLogin, CancellationToken token)
		{
			try
			{
				Log.Info("MergeAsync " + credentialTryToLogin.String());
				switch (credentialTryToLogin)
				{
					case CredentialType.SocialNetwork:
						var socialNetworkUserInfo = await _authUserContext.GetSocialNetworkUserInfo(false);
						// The social network info is fetched fresh here, while the other cases
						// read the ...ForMerge infos already held by the auth context.
						await _userService.ConnectAsync(socialNetworkUserInfo.GetAuthenticator(_deviceInfo), token);
						break;
                    case CredentialType.OneConnect:
                        await _userService.ConnectAsync(
                            new OneConnectAccessToken(_deviceInfo.GetClientType(CredentialType.OneConnect).String()
                                , _authUserContext.OneConnectUserInfoForMerge.Token), token);
                        break;     
                    case CredentialType.Apple:
                        await _userService.ConnectAsync(
                            new AppleIdToken(_deviceInfo.GetClientType(CredentialType.Apple).String()
                                , _authUserContext.AppleUserInfoForMerge.Token), token);
                        break;
                    case CredentialType.Google:
                        await _userService.ConnectAsync(
                            new GoogleIdToken(_deviceInfo.GetClientType(CredentialType.Google).String()
                                , _authUserContext.GoogleUserInfoForMerge.Token), token);
                        break;
                    // Unknown types return false before any connect call, event or settings
                    // change.
                    default:
						return false;
				}
				// Reached only after ConnectAsync succeeds. The event is published first and then
				// AuthenticationGuid is cleared; an ApiResponseException skips both and yields
				// false.
				_eventPublisher.SendMessage(new SessionLostEvent(0, null, nameof(MergeFlowFacade)));
				_userSettings.AuthenticationGuid = null;
				return true;
			}
			catch (ApiResponseException ex)
			{
				Log.Error("Merge failed", ex);
				return false;
			}
		}
	}
	
	/// <summary>
	/// Carries a merge evaluation plus the user infos it used. The With... methods mutate this
	/// instance and return it for chaining.
	/// </summary>
	public class MergeFlowResult : LoginFlowResult
	{
		public GetMergeInfoApiResponse MergeResultInfo { get; }
		public SocialNetworkUserInfo SnUserInfo { get; private set; }
		public OneConnectUserInfo OneConnectUserInfo { get; private set; }
		public AppleUserInfo AppleUserInfo { get; private set; }
		public GoogleUserInfo GoogleUserInfo { get; private set; }
		public bool MergeLimitReached { get; }
		
		/// <summary>
		/// False both when the limit was hit and when no server response was recorded.
		/// </summary>
		public bool IsMergeAvailable => !MergeLimitReached && MergeResultInfo != null;
		
		public MergeFlowResult(GetMergeInfoApiResponse mergeResult = null)
		{
			MergeResultInfo = mergeResult;
			// Set once at construction: a null response or zero AvailableMerges counts as the
			// limit being reached.
			MergeLimitReached = mergeResult == null || mergeResult.AvailableMerges == 0;
		}
		
		public MergeFlowResult WithSocialNetworkUserInfo(SocialNetworkUserInfo snUserInfo)
		{
			SnUserInfo = snUserInfo;
			return this;
		}

		public MergeFlowResult WithOneConnectUserInfo(OneConnectUserInfo oneConnectUserInfo)
		{
			OneConnectUserInfo = oneConnectUserInfo;
			return this;
		}

		public MergeFlowResult WithAppleUserInfo(AppleUserInfo appleUserInfo)
		{
			AppleUserInfo = appleUserInfo;
			return this;
		}
		public MergeFlowResult WithGoogleUserInfo(GoogleUserInfo googleUserInfo)
		{
			GoogleUserInfo = googleUserInfo;
			return this;
		}
	}
	
	public class NeedReloginResult : SuccessfulLoginResult
	{
		/// <summary>
		/// Every relogin result is fixed to the Standalone state.
		/// </summary>
		public NeedReloginResult() : base(AuthenticationState.Standalone) { }
	}
	
	/// <summary>
	/// Adds no members, so callers can tell a relogin after a merge apart only by its type.
	/// </summary>
	public class NeedReloginAfterMergeResult : NeedReloginResult { }
	
	public class SuccessfulLoginResult : LoginFlowResult
	{
		public AuthenticationState State { get; set; }

		/// <summary>
		/// Response comes from LoginFlowResult. A null Response gives false instead of throwing.
		/// </summary>
		public bool IsNewUser => Response != null && Response.firstLogin;

		public SuccessfulLoginResult(AuthenticationState state)
		{
			State = state;
		}
	}
}
