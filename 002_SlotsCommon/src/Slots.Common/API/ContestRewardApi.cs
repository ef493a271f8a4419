/*
 * Requests reward bundles for one or more contest instances from the contests server with a single
 * GET address built once in the constructor. It uses BaseServerCommunicator, while ContestApi
 * reaches the same server type through ClientApiServerCommunicator.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Contests;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class ContestRewardApi : ApiBaseWithSessionCheck, IContestRewardApi
    {
        private readonly RpcAddress _rewardBundlesAddress;

        public ContestRewardApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new BaseServerCommunicator(ServerType.Contests))
        {
            _rewardBundlesAddress = CreateAddressGet("rewards/bundles");
        }

        /// <summary>
        /// The ids are joined into one comma-separated value, so 101 and 202 are sent as "101,202".
        /// </summary>
        public Task<ContestRewardBundlesResponse> GetRewardBundlesAsync(params long[] contestInstanceIds)
        {
            return RequestConveyor.MakeRequestWithWrapExceptionAsync<ContestRewardBundlesResponse>(
                _rewardBundlesAddress,
                () => new ContestRewardBundlesRequest
                {
                    contestInstanceIds = string.Join(",", contestInstanceIds)
                });
        }
    }
}
