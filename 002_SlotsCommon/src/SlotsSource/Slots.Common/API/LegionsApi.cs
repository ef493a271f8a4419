/*
 * Reads Legions cycle, milestone, board, trigger and race state and joins the current cycle, all
 * through the Legions server type. The constructor builds every address once, and each call sends
 * an empty object, so what is fetched depends only on the address. The join address is the only
 * POST and the only address configured with WithExpectNullData and WithExpectNonSuccessStatusCode.
 * Its result is read as the bare ServerResponseBase rather than a payload type.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Legions;
using Slots.Common.API.Model.Legions.Messages;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class LegionsApi : ApiBaseWithSessionCheck, ILegionsApi
    {
        private readonly RpcAddress _getCycle;
        private readonly RpcAddress _joinToCycle;
        private readonly RpcAddress _getMilestone;
        private readonly RpcAddress _getBoard;
        private readonly RpcAddress _getTriggers;
        private readonly RpcAddress _getRace;

        public LegionsApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.Legions))
        {
            _getCycle = CreateAddressGet("cycle");
            // The two chained options apply to this address alone; the GET addresses below keep
            // their defaults.
            _joinToCycle = CreateAddressPost("join")
                .WithExpectNullData()
                .WithExpectNonSuccessStatusCode();
            _getMilestone = CreateAddressGet("milestone");
            _getBoard = CreateAddressGet("board/users");
            _getTriggers = CreateAddressGet("rule-rewarder/info");
            _getRace = CreateAddressGet("race");
        }

        public Task<LegionsReceivedCycleResponse> GetCycleInfoAsync()
        {
            return RequestConveyor.MakeRequestAsync<LegionsReceivedCycleResponse>(_getCycle, () =>
                new object()
            );
        }

        /// <summary>
        /// Reads ServerResponseBase, the type the null-data join address is paired with here.
        /// </summary>
        public Task<ServerResponseBase> JoinToCycleAsync()
        {
            return RequestConveyor.MakeRequestAsync<ServerResponseBase>(_joinToCycle, () =>
                new object()
            );
        }

        public Task<LegionsMilestoneInfoResponse> GetMilestoneAsync()
        {
            return RequestConveyor.MakeRequestAsync<LegionsMilestoneInfoResponse>(_getMilestone, () =>
                new object()
            );
        }

        public Task<LegionsBoardInfoResponse> GetBoardAsync()
        {
            return RequestConveyor.MakeRequestAsync<LegionsBoardInfoResponse>(_getBoard, () =>
                new object()
            );
        }

        public Task<LegionsTriggerScoreResponse> GetTriggersConfigurationAsync()
        {
            return RequestConveyor.MakeRequestAsync<LegionsTriggerScoreResponse>(_getTriggers, () =>
                new object()
            );
        }

        public Task<LegionsRaceUserStateMessageResponse> GetRaceAsync()
        {
            return RequestConveyor.MakeRequestAsync<LegionsRaceUserStateMessageResponse>(_getRace, () =>
                new object()
            );
        }
    }
}
