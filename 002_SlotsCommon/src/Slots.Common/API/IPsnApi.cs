/*
 * Async contract for a friends network: requesting, confirming, declining and removing friends;
 * listing recommended, pending, network and other friends; paging through friends; and reading
 * counts, slots and relation types.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.TelraniaSocialNetwork;

namespace Slots.Common.API
{
    public interface IPsnApi
    {
        /// <summary>
        /// Every call that changes a friendship carries a FriendSource; only RequestFriend also
        /// takes a token.
        /// </summary>
        Task ConfirmFriend(long targetUserId, FriendSource friendSource);
        Task DeclineFriend(long targetUserId, FriendSource friendSource);
        Task<IEnumerable<UserResult>> GetRecommendedFriends();
        Task RequestFriend(long targetUserId, string token, FriendSource friendSource);
        Task RemoveFriend(long targetUserId, FriendSource friendSource);
        /// <summary>
        /// Takes several targets packed into one string, unlike the single long id that
        /// RequestFriend takes.
        /// </summary>
        Task RequestFriends(string targetUsers, FriendSource friendSource);

        Task<IEnumerable<UserResult>> GetPendingInvites();

        Task<IEnumerable<UserResult>> GetTelraniaFriends();

        Task<IEnumerable<UserResult>> GetFriends();

        /// <summary>
        /// Pages through friends by an int page number.
        /// </summary>
        Task<FriendsBypagesResponse> GetFriendsByPageAsync(int page);

        Task<IEnumerable<ShortFriendInfoResponse>> GetAllShortFriendInfoAsync();

        Task<string> GetRelationType(long targetUserId);

        Task<IEnumerable<ConfirmAllResult>> ConfirmAllFriend();
        
        Task<int> GetAvailableFriendSlots();

        Task<int> GetFriendsNumber();
    }
}
