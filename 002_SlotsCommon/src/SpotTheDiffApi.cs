/*
 * Drives the SpotTheDiff server: fetching feature info, starting a stage and its level timer,
 * reporting a clicked point, quitting and claiming the reward. All six addresses are fixed paths
 * built once in the constructor. Only StartStageAsync and SpotDifferenceAsync send a typed body,
 * serialized with JsonConvert.SerializeObject; the rest send an empty object.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Reward;
using Slots.Common.API.Model.SpotTheDiff;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class SpotTheDiffApi : ApiBaseWithSessionCheck, ISpotTheDiffApi
    {
        private readonly RpcAddress _getInfo;
        private readonly RpcAddress _startStage;
        private readonly RpcAddress _startLevel;
        private readonly RpcAddress _spot;
        private readonly RpcAddress _quit;
        private readonly RpcAddress _reward;

        public SpotTheDiffApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.SpotTheDiff))
        {
            _getInfo = CreateAddressGet("info");
            _startStage = CreateAddressPost("start/game");
            _startLevel = CreateAddressPost("start/timer");
            _spot = CreateAddressPost("spot");
            // Only quit and reward are marked WithExpectNullData; the other four addresses are
            // left as created.
            _quit = CreateAddressPost("quit").WithExpectNullData();
            _reward = CreateAddressPost("reward").WithExpectNullData();
        }

        public Task<SpotTheDiffFeatureInfoResponse> GetInfoAsync() => 
            RequestConveyor.MakeRequestAsync<SpotTheDiffFeatureInfoResponse>(_getInfo, () => new object());

        /// <summary>
        /// The stage id travels in the body, not the path, so the same "start/game" address serves
        /// every stage.
        /// </summary>
        public Task<SpotTheDiffStartStageResponse> StartStageAsync(int stageId) =>
            RequestConveyor.MakeRequestAsync<SpotTheDiffStartStageResponse>(_startStage, () => new SpotTheDiffStartStageRequest { stageId = stageId }, JsonConvert.SerializeObject);

        public Task<SpotTheDiffStartLevelResponse> StartLevelAsync() => 
            RequestConveyor.MakeRequestAsync<SpotTheDiffStartLevelResponse>(_startLevel, () => new object());

        /// <summary>
        /// Coordinates are sent as given, with no range check here, and the server's answer comes
        /// back as a SpotTheDiffFindResponse.
        /// </summary>
        public Task<SpotTheDiffFindResponse> SpotDifferenceAsync(int coordinateX, int coordinateY) =>
            RequestConveyor.MakeRequestAsync<SpotTheDiffFindResponse>(_spot, () => new SpotTheDiffUserClickRequest
            {
                coordinateX = coordinateX,
                coordinateY = coordinateY
            }, JsonConvert.SerializeObject);

        public Task<ServerResponseBase> QuitLevelAsync() => 
            RequestConveyor.MakeRequestAsync<ServerResponseBase>(_quit, () => new object());

        public Task<IList<BenefitInfo>> ClaimRewardAsync() => 
            RequestConveyor.MakeRequestAsync<IList<BenefitInfo>>(_reward, () => new object());
    }
}
