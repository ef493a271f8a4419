/*
 * Wraps the crafting-points server's "state" endpoint in two calls: a GET that reads a user's
 * point state and a POST with query-string parameters that creates it. Both addresses are built
 * once in the constructor from the same relative path and reused by every request. Both calls send
 * the same CraftPointsRequest shape through the session-checked conveyor.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.CraftPoints;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class CraftPointsApi: ApiBaseWithSessionCheck, ICraftPointsApi
    {
        private readonly RpcAddress _getCraftingPointsUserStateAddress;
        private readonly RpcAddress _createCraftingPointsUserStateAddress;

        private const string RelativeAddressState = "state";
        
        public CraftPointsApi(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new EmptyServerCommunicator(ServerType.CraftingPoints))
        {
            _getCraftingPointsUserStateAddress = CreateAddressGet(RelativeAddressState);
            _createCraftingPointsUserStateAddress = CreateAddressPostWithQueryString(RelativeAddressState);
        }
        
        public Task<CraftPointsUserState> GetCraftingPointsUserStateAsync(string pointType, long? albumId = null)
        {
            // A missing albumId is sent as 0, the default of long, so a null album and album 0
            // produce the same request body.
            return RequestConveyor
                .MakeRequestAsync<CraftPointsUserState>(_getCraftingPointsUserStateAddress,
                    () => new CraftPointsRequest { pointType = pointType, albumId = albumId ?? default }
                );
        }
        
        public Task<CraftPointsUserState> CreateCraftingPointsUserStateAsync(string pointType, long? albumId = null)
        {
            // WithExpectNonSuccessStatusCode is applied to the stored address on every create
            // call. The read call uses its address unchanged.
            return RequestConveyor
                .MakeRequestAsync<CraftPointsUserState>(_createCraftingPointsUserStateAddress.WithExpectNonSuccessStatusCode(),
                    () => new CraftPointsRequest { pointType = pointType, albumId = albumId ?? default }
                );
        }
    }
}
