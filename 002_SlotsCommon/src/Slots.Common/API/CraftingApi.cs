/*
 * Client for the crafting server. It reads the user's crafting state, crafts regular or special
 * items, looks up package info and resource crafts, acknowledges finished crafts and creates a
 * tip-jar state. Fixed endpoints are built once in the constructor, and most of them are flagged
 * to expect null data. Only the resource-crafts address is built per call, because its path holds
 * the resource id. Every call goes through the session-checked request conveyor, with a lambda
 * that builds the request body.
 */
using ApiCommunication.Network;
using PlaytikaHttp.Query;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Crafting;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class CraftingApi : ApiBaseWithSessionCheck, ICraftingApi
    {
        private readonly RpcAddress _getCraftingUserStateAddress;
        private readonly RpcAddress _craftItemAddress;
        private readonly RpcAddress _getCraftingBoxTypesAddress;
        private readonly RpcAddress _craftItemReadySeen;
        private readonly RpcAddress _craftItemReadyNotificationsSeen;
        private readonly RpcAddress _craftSpecialItemAddress;
        private readonly RpcAddress _createTipJarUserStateAddress;

        public CraftingApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.Crafting))
        {
            _getCraftingUserStateAddress = CreateAddressGet("state").WithExpectNullData();
            _craftItemAddress = CreateAddressPostWithQueryString("craft");
            _getCraftingBoxTypesAddress = CreateAddressGet("masterPackageInfo").WithExpectNullData();
            _craftItemReadySeen = CreateAddressPost("craft/received").WithExpectNullData();
            _craftItemReadyNotificationsSeen = CreateAddressPost("craft/notifications-received").WithExpectNullData();
            _craftSpecialItemAddress = CreateAddressPostWithQueryString("craft-special");

            _createTipJarUserStateAddress = CreateAddressPost("tip-jar/state/create")
                .WithExpectNullData();
        }

        public Task<CraftingDataResponse> GetCraftingUserStateAsync()
        {
            return RequestConveyor.MakeRequestAsync<CraftingDataResponse>(_getCraftingUserStateAddress, ()=> new{});
        }

        public Task<CraftingCraftActionResponse> CraftItemAsync(int itemId, bool isSpecial)
        {
            // isSpecial picks the "craft-special" endpoint instead of "craft". The request body is
            // the same CraftItemRequest either way.
            var address = isSpecial ? _craftSpecialItemAddress : _craftItemAddress;
            return RequestConveyor.MakeRequestAsync<CraftingCraftActionResponse>(address, () => new CraftItemRequest { craftId = itemId });
        }

        public async Task<List<BoxInfo>> GetPackagesInfoAsync(IEnumerable<long> packageIds)
        {
            // The ids are joined into one comma-separated value, so [3, 7] is sent as "3,7" and an
            // empty sequence as an empty string.
            var packageInfoResponse = await RequestConveyor.MakeRequestAsync<MasterPackageInfoResponse>(
                _getCraftingBoxTypesAddress,
                () => new MasterPackageInfoRequest
                {
                    masterPackageIds = string.Join(",", packageIds)
                });

            // A null response yields null rather than an empty list, so callers must handle a null
            // result.
            var result = packageInfoResponse?.MasterPackageInfo;
            return result;
        }

        public Task<CraftingResourceCraftsResponse> GetResourceCraftsAsync(int resourceId)
        {
            // Built on each call because the resource id is part of the path; resource 5 gives
            // "resource/5/crafts". The same id is also sent in the request body.
            RpcAddress address = CreateAddressGet($"resource/{resourceId}/crafts");
            return RequestConveyor.MakeRequestAsync<CraftingResourceCraftsResponse>(address, () => new CraftingResourceCraftsRequest { resourceId = resourceId });
        }

        public Task<object> ConfirmReadyItemSeenAsync(int craftId, bool isSpecial)
        {
            // Confirms a single finished craft. The special flag tells the server which kind of
            // craft the id refers to.
            return RequestConveyor.MakeRequestAsync<object>(_craftItemReadySeen, () => new CraftReadySeenRequest
            {
                craftId = craftId,
                special = isSpecial
            });
        }

        public Task<object> ConfirmReadyNotificationsSeenAsync(List<int> craftIds, List<int> specialIds)
        {
            // Both id lists are sent as comma-separated strings. For example, craftIds [1, 2] with
            // an empty specialIds becomes crafts "1,2" and specials "".
            return RequestConveyor.MakeRequestAsync<object>(_craftItemReadyNotificationsSeen, () => new CraftReadyNotificationsSeenRequest
            {
                crafts = string.Join(",", craftIds),
                specials = string.Join(",", specialIds)
            });
        }

        public Task<TipJarState> CreateTipJarUserStateAsync()
        {
            return RequestConveyor.MakeRequestAsync<TipJarState>(_createTipJarUserStateAddress, () => new {});
        }
    }
}
