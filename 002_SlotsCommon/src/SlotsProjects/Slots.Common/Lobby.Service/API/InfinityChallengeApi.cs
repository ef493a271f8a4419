/*
 * Reads the reward state of an infinity challenge for one reward type through a session-checked
 * GET. Unlike the other APIs here, its server communicator is injected rather than created, so the
 * caller decides which server it targets. The GET address is built once relative to that
 * communicator.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Model.InfinityChallenge;
using Slots.Common.API.RequestConveyor;

namespace Slots.Common.API
{
  public class InfinityChallengeApi : ApiBaseWithSessionCheck, IInfinityChallengesApi, IBoardGameApi
  {
    private readonly RpcAddress _infinityChallengesRewardStateRpcAddress;

    public InfinityChallengeApi(IRequestConveyorWithSessionCheck requestConveyor, IServerCommunicator serverCommunicator) : base(requestConveyor, serverCommunicator)
    {
      _infinityChallengesRewardStateRpcAddress = CreateAddressGet("rewardState");
    }

    public Task<InfinityChallengeRewardStateResponse> GetInfinityChallengeRewardState(string rewardType)
    {
      return RequestConveyor.MakeRequestAsync<InfinityChallengeRewardStateResponse>(_infinityChallengesRewardStateRpcAddress, () => new InfinityChallengeRewardStateRequest { rewardType = rewardType });
    }
  }
}
