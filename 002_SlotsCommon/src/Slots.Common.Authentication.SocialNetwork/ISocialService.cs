/*
 * Contract for a social network account: authenticating to get user info, reading friend ids,
 * checking and requesting permissions, building avatar links, inviting users and logging events.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.Authentication.SocialNetwork
{
    public interface ISocialService
    {
        Task<SocialNetworkUserInfo> AuthenticateAsync(bool ignoreCachedToken = false);

        Task<string[]> GetFriendIds();
        Task LogoutAsync();
        /// <summary>
        /// CheckPermissions returns a list of strings, while IsPermissionsGranted gives a single
        /// bool for the whole list.
        /// </summary>
        Task<List<string>> CheckPermissions(IList<string> permissions);
        Task<bool> IsPermissionsGranted(IList<string> permissions);
        Task RequestNewPermissions(List<string> permissions);

        string GetUserAvatarUri(string userSnId, int width, int height);
        Task InviteToApp(string title, bool showSelector, IEnumerable<string> userIds);
        Task<SocialNetworkUserInfo> GetMe();
        void LogFBEvent(string logInfo);
    }
}
