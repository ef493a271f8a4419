/*
 * Reads and changes palace progress: the current configuration, special item locations, room ids
 * for a set of sections and the rooftop state. It also builds rooftop items and regular items.
 * Every address is created once in the constructor from static relative paths, and all calls use
 * the form content type with no custom serializer. Both build calls share BuildItemsRequest, whose
 * itemId field is an array.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Palace;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Helpers.Json;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class PalaceApi : ApiBaseWithSessionCheck, IPalaceApi
    {
        private readonly RpcAddress _currentStateAddress;
        private readonly RpcAddress _specialItemsLocationsAddress;
        private readonly RpcAddress _paginationAddress;
        private readonly RpcAddress _rooftopStateAddress;
        private readonly RpcAddress _buildRooftopItemAddress;
        private readonly RpcAddress _buildItemsAddress;

        /// <summary>
        /// These static paths are read only when the constructor builds each instance's addresses.
        /// </summary>
        private static readonly string RelativeAddressProgress = "progress";
        private static readonly string RelativeAddressSpecialItemsLocation = "items/special";
        private static readonly string RelativeAddressPagination = "rooms";
        private static readonly string RelativeAddressRooftopProgress = "promo/progress";
        private static readonly string RelativeAddressBuildRoftopItem = "promo/build";
        private static readonly string RelativeAddressBuildItems = "build";

        public PalaceApi(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new EmptyServerCommunicator(ServerType.Palace))
        {
            // Three GET addresses are created with WithExpectNullData. The rooms GET and both POST
            // addresses are not.
            _currentStateAddress = CreateAddressGet(RelativeAddressProgress).WithExpectNullData();
            _specialItemsLocationsAddress = CreateAddressGet(RelativeAddressSpecialItemsLocation).WithExpectNullData();
            _paginationAddress = CreateAddressGet(RelativeAddressPagination);
            _rooftopStateAddress = CreateAddressGet(RelativeAddressRooftopProgress).WithExpectNullData();
            _buildRooftopItemAddress = CreateAddressPost(RelativeAddressBuildRoftopItem);
            _buildItemsAddress = CreateAddressPost(RelativeAddressBuildItems);
        }

        public Task<PalaceConfigurationDTO> GetConfigurationAsync()
        {
            return RequestConveyor.MakeRequestAsync<PalaceConfigurationDTO>(_currentStateAddress,
                () => new { },
                null, JsonProvider.CONTENT_TYPE_FORM);
        }

        public Task<PalaceSpecialItemsLocationDto> GetSpecialItemsLocationsAsync()
        {
            return RequestConveyor.MakeRequestAsync<PalaceSpecialItemsLocationDto>(_specialItemsLocationsAddress,
                () => new { },
                null, JsonProvider.CONTENT_TYPE_FORM);
        }

        /// <summary>
        /// Unlike the other methods, this one builds the request before the conveyor call, and the
        /// factory returns that same instance each time it runs. The array is held by reference, so
        /// any change a caller makes to sectionLevels before the factory runs shows up in the sent
        /// ids.
        /// </summary>
        public Task<PalaceRoomsPaginationDTO> LoadRoomIds(int[] sectionLevels)
        {
            var request = new PalacePaginationRequest
            {
                ids = sectionLevels
            };
        
            return RequestConveyor.MakeRequestAsync<PalaceRoomsPaginationDTO>(_paginationAddress,
                () => request,
                null, JsonProvider.CONTENT_TYPE_FORM);
        }

        public Task<PalaceRooftopConfigurationDTO> GetRooftopConfigurationAsync()
        {
            return RequestConveyor.MakeRequestAsync<PalaceRooftopConfigurationDTO>(_rooftopStateAddress,
                () => new { },
                null, JsonProvider.CONTENT_TYPE_FORM);
        }

        /// <summary>
        /// Wraps the single id in a one-element array so it can reuse BuildItemsAsync's request
        /// type. itemId 5 is sent as {5}, but to the rooftop build address.
        /// </summary>
        public Task<BuildRooftopItemResponse> BuildRooftopItemAsync(int itemId)
        {
            return RequestConveyor.MakeRequestAsync<BuildRooftopItemResponse>(_buildRooftopItemAddress,
                () => new BuildItemsRequest
                {
                    itemId = new[] {itemId}
                },
                null, JsonProvider.CONTENT_TYPE_FORM);
        }

        /// <summary>
        /// The caller's array goes into the body as is, and null or empty arrays are not rejected
        /// here.
        /// </summary>
        public Task<BuildItemsResponse> BuildItemsAsync(int[] itemIds)
        {
            return RequestConveyor.MakeRequestAsync<BuildItemsResponse>(_buildItemsAddress,
                () => new BuildItemsRequest { itemId = itemIds },
                null, JsonProvider.CONTENT_TYPE_FORM);
        }
    }
}
