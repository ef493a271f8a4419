/*
 * Reads and creates a user's crafting-challenge state on the crafting-challenge server. Both calls
 * use the same "state" path, GET to read and POST to create, and each sends an empty anonymous
 * body. Both addresses are flagged in the constructor to expect null data.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Crafting;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class CraftingChallengeApi : ApiBaseWithSessionCheck, ICraftingChallengeApi
    {
        private readonly RpcAddress _getCraftingChallengeStateAddress;
        private readonly RpcAddress _createCraftingChallengeStateAddress;

        private const string StateAddress = "state";

        public CraftingChallengeApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.CraftingChallenge))
        {
            _getCraftingChallengeStateAddress = CreateAddressGet(StateAddress).WithExpectNullData();
            _createCraftingChallengeStateAddress = CreateAddressPost(StateAddress).WithExpectNullData();
        }

        public Task<CraftingChallengeResponse> GetCraftingChallengeStateAsync()
        {
            return RequestConveyor
                .MakeRequestAsync<CraftingChallengeResponse>(_getCraftingChallengeStateAddress, () => new { });
        }

        /// <summary>
        /// Returns the same response type as the read call, so callers can handle the state from
        /// either call alike.
        /// </summary>
        public Task<CraftingChallengeResponse> CreateCraftingChallengeStateAsync()
        {
            return RequestConveyor
                .MakeRequestAsync<CraftingChallengeResponse>(_createCraftingChallengeStateAddress, () => new { });
        }
    }
}
