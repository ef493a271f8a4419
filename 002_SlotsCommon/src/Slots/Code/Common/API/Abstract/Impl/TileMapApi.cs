/*
 * Resets a slot tile map by posting a request id and map type id to "map/reset", and returns the
 * resulting TileMapDto.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Machine.TileMap;
using Slots.Common.API.Model.Slot.TileMap;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Helpers;
using Slots.Common.Network;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class TileMapApi : ApiBaseWithSessionCheck, ITileMapApi
    {
        private readonly RpcAddress _slotMapAddress;
    
        public TileMapApi(IRequestConveyorWithSessionCheck requestConveyor) 
            : base(requestConveyor,  new EmptyServerCommunicator(ServerType.SlotMap))
        {
            _slotMapAddress = CreateAddressPost("map/reset");
        }

        public Task<TileMapDto> ResetAsync(string requestId, int mapTypeId, CancellationToken token)
        {
            // The token is not passed to the conveyor; it is applied to the returned task through
            // WithCancellation. No serializer or media type is given, so the conveyor defaults
            // apply.
            return RequestConveyor.MakeRequestAsync<TileMapDto>(_slotMapAddress,
                () => new TileMapRequest
                {
                    requestId = requestId,
                    mapTypeId = mapTypeId
                }).WithCancellation(token);
        }
    }
}
