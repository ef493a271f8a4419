/*
 * Friend operations: list pending invites, recommended friends and the Telrania friend list,
 * confirm or decline a user by id and source, and send requests to selected friends, getting back
 * a sequence of strings.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Slots.Common.API.Model.TelraniaSocialNetwork;

namespace Slots.Common.Authentication.SocialNetwork
{
    public interface IPsnService
    {
        Task<IEnumerable<IPsnFriend>> GetPendingInvites();
        Task ConfirmFriend(long targetUserId, FriendSource friendSource);
        Task DeclineFriend(long targetUserId, FriendSource friendSource);
        Task<IEnumerable<IPsnFriend>> GetRecommendedFriends();
        Task<IEnumerable<string>> RequestFriends(IEnumerable<IPsnFriend> resultSelectedFriends, FriendSource source);
        Task<IEnumerable<IPsnFriend>> GetTelraniaFriends();
    }
}
