/*
 * Implements IPsnService over IPsnApi. List calls await the raw UserResult list and wrap each item
 * as a PsnFriend. Confirm and decline are forwarded unchanged. RequestFriends packs the selection
 * into a JSON string before forwarding it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Slots.Common.API;
using Slots.Common.API.Model.TelraniaSocialNetwork;
using Slots.Common.Authentication.SocialNetwork;
using FriendSource = Slots.Common.API.Model.TelraniaSocialNetwork.FriendSource;

namespace Slots.Common.Authentication.SocialNetwork
{
    public class PsnService : IPsnService {
    	private readonly IPsnApi _psnApi;
    	public PsnService(IPsnApi psnApi)
    	{
    		this._psnApi = psnApi;
    	}

        public async Task<IEnumerable<IPsnFriend>> GetPendingInvites()
        {
            var responseList = await this._psnApi.GetPendingInvites();
            // Select is deferred, so each enumeration of the returned sequence builds new
            // PsnFriend objects with Choise back at None. The same holds for the other list
            // methods.
            return responseList.Select(
                userResult => new PsnFriend(userResult));
        }

        public Task ConfirmFriend(long targetUserId, FriendSource friendSource)
        {
            return _psnApi.ConfirmFriend(targetUserId, friendSource);
        }

        public Task DeclineFriend(long targetUserId, FriendSource friendSource)
        {
            return _psnApi.DeclineFriend(targetUserId, friendSource);
        }

        public async Task<IEnumerable<IPsnFriend>> GetRecommendedFriends()
        {
            var responseList = await this._psnApi.GetRecommendedFriends();
            return responseList.Select(item => new PsnFriend(item));
        }

    	public Task RequestFriends(IEnumerable<IPsnFriend> resultSelectedFriends, FriendSource source)
    	{
    		// Only id and token are sent. Selecting users 7 and 9 serializes to an array like
    		// [{"userId":7,"token":"a"},{"userId":9,"token":"b"}], and SerializeObject consumes
    		// the Select before the call.
    		var selectedFriends = resultSelectedFriends.Select(friend => new { userId = friend.Id, token = friend.Token });
    		return _psnApi.RequestFriends(JsonConvert.SerializeObject(selectedFriends), source);
    	}

        public async Task<IEnumerable<IPsnFriend>> GetTelraniaFriends()
        {
            var responseList = await this._psnApi.GetTelraniaFriends();

            return responseList
                .Select(result => new PsnFriend(result));
        }
    }
}
