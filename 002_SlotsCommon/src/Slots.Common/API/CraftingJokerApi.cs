/*
 * Client for the crafting-joker endpoints: it fetches joker info for an album and posts the
 * resources a user picked. The info address is built once. The pick address is built in the
 * constructor with null data expected, and the pick call may replace it. Pick requests are
 * serialized to JSON with Newtonsoft.
 */
using System.Collections.Generic;
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Crafting.CraftingJoker;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class CraftingJokerApi : ApiBaseWithSessionCheck, ICraftingJokerApi
    {
        private const string RelativeAddressJokerInfo = "joker/info";
        private const string RelativeAddressJokerPick = "joker/pick";

        private readonly RpcAddress _getCraftingJokerInfoAddress;
        /// <summary>
        /// Not readonly because PostCraftingJokerPick can replace it.
        /// </summary>
        private RpcAddress _postCraftingJokerPickAddress;

        public CraftingJokerApi(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new EmptyServerCommunicator(ServerType.CraftingJoker))
        {
            _getCraftingJokerInfoAddress = CreateAddressGet(RelativeAddressJokerInfo);
            
            _postCraftingJokerPickAddress = CreateAddressPost(RelativeAddressJokerPick).WithExpectNullData();
        }


        public System.Threading.Tasks.Task<CraftingJokerInfoResponse> GetCraftingJokerInfo(long? albumId = null)
        {
            // A null albumId is sent as 0.
            return RequestConveyor
                .MakeRequestAsync<CraftingJokerInfoResponse>(_getCraftingJokerInfoAddress,
                    () => new CraftingJokerInfoRequest {albumId = albumId ?? default});
        }

        public System.Threading.Tasks.Task PostCraftingJokerPick(IEnumerable<JokerPickedItem> resources)
        {
            // If the stored address is null or its RpcMethod no longer equals "joker/pick", a
            // plain post address is built and kept for later calls. That replacement is created
            // without WithExpectNullData.
            if (_postCraftingJokerPickAddress?.RpcMethod != RelativeAddressJokerPick)
            {
                _postCraftingJokerPickAddress = CreateAddressPost(RelativeAddressJokerPick);
            }
            
            // The response is read as object and the returned Task drops it, so only completion or
            // failure reaches the caller.
            return RequestConveyor
                .MakeRequestAsync<object>(_postCraftingJokerPickAddress,
                    () => new CraftingJokerPickRequest {resources = resources},
                    JsonConvert.SerializeObject, 
                    "application/json");
        }
    }
}
