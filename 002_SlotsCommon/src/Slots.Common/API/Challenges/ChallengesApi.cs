/*
 * Talks to the Challenges server for challenge listings, type status, creation and badges. Every
 * address is built once in the constructor and marked WithExpectNullData. Each method passes its
 * address and a body factory to the session-checking conveyor. The listing for all groups and the
 * listing for one group share one address and differ only in whether the body carries a group
 * name.
 */
using ApiCommunication.Network;
using Monosyne.Ext;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Challenges;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    /// <summary>
    /// ChallengeApiFacade delegates its status, creation and badge calls to this class.
    /// </summary>
    public class ChallengesApi : ApiBaseWithSessionCheck, Abstract.IChallengesApi, IChallengesApiBase
    {
        private readonly RpcAddress _challengesRpcAddress;
        private readonly RpcAddress _challengeStatusRpcAddress;
        private readonly RpcAddress _createChallengesRpcAddress;
        private readonly RpcAddress _getSelfBadgesRpsAddress;
        private readonly RpcAddress _getUserBadgesRpsAddress;

        public ChallengesApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new BaseServerCommunicator(ServerType.Challenges))
        {
            _challengesRpcAddress = CreateAddressGet("availableChallenges").WithExpectNullData();
            _challengeStatusRpcAddress = CreateAddressGet("challengeTypeStatus").WithExpectNullData();
            _createChallengesRpcAddress = CreateAddressPost("challenge/create").WithExpectNullData();
            _getSelfBadgesRpsAddress = CreateAddressGet("badges/details").WithExpectNullData();
            _getUserBadgesRpsAddress = CreateAddressGet("badges/user").WithExpectNullData();
        }

        public Task<ChallengesDto> GetAllAvailableChallengesAsync()
        {
            return RequestConveyor.MakeRequestAsync<ChallengesDto>(_challengesRpcAddress, () => new object());
        }

        public Task<ChallengesDto> GetAvailableChallengeAsync(ChallengesGroup challengeGroup)
        {
            return RequestConveyor.MakeRequestAsync<ChallengesDto>(_challengesRpcAddress, () => new AvailableChallengesRequest
            {
                group = challengeGroup.String()
            });
        }

        public Task<ChallengeStatusDto> ChallengeTypeStatusAsync(ChallengesGroup? challengeGroup)
        {
            return RequestConveyor.MakeRequestAsync<ChallengeStatusDto>(_challengeStatusRpcAddress, () => new ChallengeStatusRequest
            {
                group = challengeGroup?.String()
            });
        }

        public Task<ServerResponseBase> CreateChallengesAsync()
        {
            return RequestConveyor.MakeRequestAsync<ServerResponseBase>(_createChallengesRpcAddress, () => new object());
        }

        public Task<SelfBadgeInfo[]> GetSelfBadgesAsync()
        {
            // The current user's badges decode straight into an array, while another user's badges
            // need that user's id and decode into a response object.
            return RequestConveyor.MakeRequestAsync<SelfBadgeInfo[]>(_getSelfBadgesRpsAddress, () => new object());
        }

        public Task<UserBadgesResponse> GetUserBadgesAsync(long userId)
        {
            return RequestConveyor.MakeRequestAsync<UserBadgesResponse>(_getUserBadgesRpsAddress, () => new UserBadgesRequest
            {
                requested_user_id = userId
            });
        }
    }
}
