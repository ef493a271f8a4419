/*
 * Adapts a Facebook client to the ISocialService interface. Most public calls run through
 * WrapException, which logs any failure and rethrows it as a SocialNetworkException or subtype
 * chosen by ConvertToCommonException, so callers see one exception family; some methods then catch
 * those and return defaults instead. The client comes from a factory and is kept only once
 * AuthenticateAsync stores a fresh instance, while the game session is created lazily on its first
 * use in GetUserAvatarUri. User data from the client is mapped to SocialNetworkUserInfo by
 * GetSocialNetworkUser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Facebook.Common;
using Facebook.Common.Exceptions;
using Facebook.Common.LimitedFacebookWrapper;
using Facebook.Common.Model;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.SocialNetwork;
using XLog;
using XLog.Interface;
using FacebookUser = Facebook.Common.Model.FacebookUser;

namespace Slots.Common.Facebook
{
    public class FacebookService : ISocialService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("FacebookService");
        private readonly Func<IFacebook> _facebookFactory;
        private readonly Func<IGameSession> _gameSessionFactory;

        /// <summary>
        /// Assigned only by AuthenticateAsync; null before the first authentication.
        /// </summary>
        private IFacebook _facebook;
        private IGameSession _gameSession;

        /// <summary>
        /// Permissions requested on every AuthenticateAsync call.
        /// </summary>
        private readonly string[] _basicPermissions = new[] { "email", "user_friends" };

        /// <summary>
        /// Returns the stored client or, before authentication, a new factory result on each
        /// access, since that result is not stored.
        /// </summary>
        private IFacebook Facebook => _facebook ?? _facebookFactory();

        /// <summary>
        /// Unlike Facebook, the first factory result is cached and reused for later calls.
        /// </summary>
        private IGameSession GameSession => _gameSession ?? (_gameSession = _gameSessionFactory());

        public FacebookService(Func<IFacebook> facebookFactory, Func<IGameSession> gameSessionFactory)
        {
            _facebookFactory = facebookFactory;
            _gameSessionFactory = gameSessionFactory;
        }

        public async Task<SocialNetworkUserInfo> AuthenticateAsync(bool ignoreCachedToken = false)
        {
            return await WrapException(async () =>
            {
                // A fresh client replaces any earlier one, so all later calls go through the
                // instance that authenticated.
                _facebook = _facebookFactory();

                var user = await Facebook.Authenticate(_basicPermissions, ignoreCachedToken);

                return GetSocialNetworkUser(user);
            });
        }

        public async Task InviteToApp(string title, bool showSelector, IEnumerable<string> facebookUids)
        {
            await WrapException(async () =>
            {
                // Forwards the title and ids with string.Empty as the first argument; the returned
                // value is discarded.
                return await Facebook.SendAppRequest(string.Empty, title, facebookUids);
            });
        }

        public async Task<SocialNetworkUserInfo> GetMe()
        {
            return await WrapException(async () =>
            {
                Log.Debug("Getting ME from facebook...");
                var user = await Facebook.GetMe();
                Log.Debug("Getting ME from facebook... OK");
                return GetSocialNetworkUser(user);
            });
        }

        public async Task<string[]> GetFriendIds()
        {
            return await WrapException(async () =>
            {
                return (await Facebook.GetFriends()).Select(friend => friend.Id).ToArray();
            });
        }

        private SocialNetworkUserInfo GetSocialNetworkUser(FacebookUser user)
        {
            // Gender is matched to a SocialGender member by name, ignoring case; if none matches,
            // TryParse leaves gender at its default value.
            Enum.TryParse(user.Gender.ToString(), true, out SocialGender gender);

            return new SocialNetworkUserInfo
            {
                AccessToken = user.AccessToken.Token,
                AuthenticationToken = user.AuthToken.Token,
                Email = user.Email,
                FirstName = user.FirstName,
                LastName = user.LastName,
                Id = user.Id,
                GameFriendsCount = user.FriendsInAppCount,
                SocialGender = gender
            };
        }

        /// <summary>
        /// Awaits the task; any exception is logged and replaced by its converted form with the
        /// original kept as inner exception. Virtual so subclasses can change the wrapping.
        /// </summary>
        public virtual async Task<T> WrapException<T>(Func<Task<T>> task)
        {
            try
            {
                return await task();
            }
            catch (Exception ex)
            {
                Log.Error("Error during social network call", ex);
                throw ConvertToCommonException(ex);
            }
        }

        public async Task RequestNewPermissions(List<string> permissions)
        {
            try
            {
                // Every failure leaves WrapException as a SocialNetworkException or subtype, so
                // any failure here, cancellation included, is logged as a warning and swallowed.
                await WrapException(async () =>
                {
                    return await Facebook.RequestNewPermissions(permissions);
                });
            }
            catch (SocialNetworkException ex)
            {
                Log.Warn("User canceled premission request", ex);
            }
        }

        public async Task<List<string>> CheckPermissions(IList<string> permissions)
        {
            try
            {
                // GrantedPermissions is read inside the lambda so a limited-mode failure gets
                // converted by WrapException. Returns the requested permissions not granted:
                // asking for email and user_friends with only email granted gives a list holding
                // user_friends.
                return await WrapException(() =>
                {
                    var permissionsActual = Facebook.GrantedPermissions;
                    return Task.FromResult(permissions.Where(item => !permissionsActual.Contains(item)).ToList());
                });
            }
            catch (SocialNetworkLimitedAccessException)
            {
                // In limited mode an empty list is returned, meaning no permission is reported
                // missing.
                Log.Warn("Permissions access is limited.");
                return new List<string>();
            }
        }

        public async Task<bool> IsPermissionsGranted(IList<string> permissions)
        {
            try
            {
                // A null result gives false; otherwise true only when nothing is missing, so an
                // empty request list gives true.
                var result = await CheckPermissions(permissions);
                if (result == null)
                {
                    return false;
                }

                return !result.Any();
            }
            catch (SocialNetworkLimitedAccessException)
            {
                Log.Warn("Permissions access is limited.");
                return false;
            }
        }

        private SocialNetworkException ConvertToCommonException(Exception ex)
        {
            // Checks run in order and the first matching type wins; anything unmatched becomes a
            // plain SocialNetworkException. Only the no-internet case replaces the original
            // message.
            if (ex is FacebookNoInternetException)
            {
                return new SocialNetworkNoInternetException("No internet during facebook call", ex);
            }
            else if (ex is FacebookUnauthorizedCallException)
            {
                return new SocialNetworkAuthException(ex.Message, ex);
            }
            else if (ex is FacebookUserCancelledException)
            {
                return new SocialNetworkUserCanceledException(ex.Message, ex);
            }
            else if (ex is NotSupportedInLimitedModeException)
            {
                return new SocialNetworkLimitedAccessException(ex.Message, ex);
            }

            return new SocialNetworkException(ex.Message, ex);
        }

        public async Task LogoutAsync()
        {
            await WrapException(async () =>
            {
                // Logout failures are logged and swallowed here, so WrapException sees success and
                // the caller gets no logout error; Unit.Nothing only satisfies the generic result.
                try
                {
                    await Facebook.Logout();
                }
                catch (Exception ex)
                {
                    Log.Error($"[FacebookService] Exception in LogoutAsync: {ex}");
                }

                return Unit.Nothing;
            });
        }

        public string GetUserAvatarUri(string userSnId, int width, int height)
        {
            try
            {
                // First try uses socialEnabled from the session's state; an unauthorized or
                // no-permission error falls through to a retry with false.
                var socialEnabled = GameSession.AuthenticationState == AuthenticationState.SocialNetwork;
                return Facebook.GetAuthenticatedUserPictureUri(userSnId, width, height, socialEnabled);
            }
            catch (FacebookUnauthorizedCallException)
            {
            }
            catch (FacebookNoPermissionException)
            {
            }

            // This retry is outside the try, so its exceptions reach the caller unconverted, as do
            // other exceptions from the first attempt.
            return Facebook.GetAuthenticatedUserPictureUri(userSnId, width, height, false);
        }
        
        public void LogFBEvent(string logInfo)
        {
            // Only FacebookException is caught and logged; this method does not use WrapException.
            try
            {
                Facebook.LogEvent(logInfo);
            }
            catch (FacebookException ex)
            {
                Log.Warn("LogFBEvent error", ex);
            }
        }
    }
}
