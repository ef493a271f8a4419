/*
 * Drives the pachinko game service by reading the game settings, the result of a dropped ball and
 * the maximum prize, and by posting the reward. The relative paths are constants, and the four
 * addresses are built once in the constructor, so each call only supplies its body. Every request
 * uses the form content type with no custom serializer.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Common;
using Slots.Common.API.Model.Pachinko;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Helpers.Json;
using Slots.Common.Network;
using Formatting = Newtonsoft.Json.Formatting;

namespace Slots.Common.API
{
    public class PachinkoApi : ApiBaseWithSessionCheck, IPachinkoApi
    {
        private const string GameSettingsAddress = "game/setting";
        private const string DropBallResultAddress = "game/play/prize";
        private const string RewardUserAddress = "game/play/reward";
        private const string MaxPrizeAddress = "prize/max";

        private readonly RpcAddress _getGameSetting;
        private readonly RpcAddress _getDropBallResult;
        private readonly RpcAddress _postRewardUserResult;
        private readonly RpcAddress _getMaxPrizeResult;

        public PachinkoApi(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new EmptyServerCommunicator(ServerType.PachinkoService))
        {
            _getGameSetting = CreateAddressGet(GameSettingsAddress);
            _getDropBallResult = CreateAddressGet(DropBallResultAddress);
            // Only the reward address is marked WithExpectNullData, yet RewardUserAsync still asks
            // for a typed RewardResultResponse.
            _postRewardUserResult = CreateAddressPost(RewardUserAddress).WithExpectNullData();
            _getMaxPrizeResult = CreateAddressGet(MaxPrizeAddress);
        }

        public Task<RewardResultResponse> RewardUserAsync()
        {
            // Posts an empty body, so the request carries no argument that names what is rewarded.
            return RequestConveyor.MakeRequestAsync<RewardResultResponse>(_postRewardUserResult,
                () => new {}, null, JsonProvider.CONTENT_TYPE_FORM);
        }

        public Task<DropBallResponse> GetDropBallResultAsync()
        {
            return RequestConveyor.MakeRequestAsync<DropBallResponse>(_getDropBallResult,
                () => new { }, null, JsonProvider.CONTENT_TYPE_FORM);
        }

        public Task<ConfigurationResponse> GetPachinkoGameSettingResponseAsync(bool isReplay)
        {
            // The boolean goes into the body as rePlay, so a replay and a first play hit the same
            // address with different bodies.
            return RequestConveyor.MakeRequestAsync<ConfigurationResponse>(_getGameSetting,
                () => new GameSettingRequest {rePlay = isReplay}, null, JsonProvider.CONTENT_TYPE_FORM);
        }

        public Task<MaxPrizeResponse> GetMaxPrizeAsync(string playType)
        {
            // playType is passed through as a raw string, and its value is not checked here.
            return RequestConveyor.MakeRequestAsync<MaxPrizeResponse>(_getMaxPrizeResult,
                () => new MaxPrizeRequest {playType = playType}, null, JsonProvider.CONTENT_TYPE_FORM);
        }
    }
}
