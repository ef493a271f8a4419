/*
 * Reads super win eligibility settings with an empty GET request and posts a mini game pick. Both
 * addresses are built once in the constructor.
 */
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.SuperWin.DTO;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class SuperWinApi: ApiBaseWithSessionCheck, ISuperWinApi
    {
        private static readonly string SuperWinStateAddress = "eligibility/settings";
        private static readonly string SuperWinMiniGamePickAddress = "pick";

        private readonly RpcAddress _currentStateAddress;
        private readonly RpcAddress _pickItemResultAddress;

        public SuperWinApi(IRequestConveyorWithSessionCheck requestConveyor) : 
            base(requestConveyor, new EmptyServerCommunicator(ServerType.SuperWin))
        {
            _currentStateAddress = CreateAddressGet(SuperWinStateAddress);
            _pickItemResultAddress = CreateAddressPost(SuperWinMiniGamePickAddress);
        }

        public Task<SuperWinEligibilitySettingsDto> GetEligibilitySettingsAsync()
        {
            return RequestConveyor.MakeRequestAsync<SuperWinEligibilitySettingsDto>(_currentStateAddress, () => new object());
        }
        
        /// <summary>
        /// Unlike GetEligibilitySettingsAsync, this awaits the conveyor task instead of returning
        /// it unchanged.
        /// </summary>
        public async Task<SuperWinMiniGamePickResponse> GetMiniGamePickResultAsync(string superWinGameId, string pickItemName)
        {
            // The pick is sent as JSON: the game id goes in id and the picked item name in
            // position. The request is serialized with JsonConvert and sent as application/json.
            return await RequestConveyor.MakeRequestAsync<SuperWinMiniGamePickResponse>(_pickItemResultAddress, () => new SuperWinMiniGamePickRequest
            {
                id = superWinGameId,
                position = pickItemName
            }, JsonConvert.SerializeObject, "application/json");
        }
    }
}
