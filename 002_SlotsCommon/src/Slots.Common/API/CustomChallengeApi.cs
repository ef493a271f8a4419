/*
 * Fetches the single chase challenge from the custom-challenges server and adapts it to the
 * general challenges interface. CustomChallengeApi makes the GET request with an empty body.
 * CustomChallengeApiAdapter awaits that call and wraps its result in a ChallengesDto, so callers
 * of the general interface receive a collection.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Challenges;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class CustomChallengeApi : ApiBaseWithSessionCheck, ICustomChallengeApi
    {
        readonly RpcAddress _customChallengesRpcAddress;

        public CustomChallengeApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor,
            new EmptyServerCommunicator(ServerType.CustomChallenges))
        {
            _customChallengesRpcAddress = CreateAddressGet("challenge/chase");
        }

        public Task<Challenge> GetAvailableChallengesAsync()
        {
            return RequestConveyor.MakeRequestAsync<Challenge>(_customChallengesRpcAddress, () => new { });
        }
    }

    public class CustomChallengeApiAdapter : IChallengesApiBase
    {
        private readonly ICustomChallengeApi _customChallengesApi;

        public CustomChallengeApiAdapter(ICustomChallengeApi customChallengesApi)
        {
            _customChallengesApi = customChallengesApi;
        }

        /// <summary>
        /// The one challenge becomes a list of exactly one element. If the call returns null, the
        /// list holds a single null entry rather than being empty.
        /// </summary>
        public async Task<ChallengesDto> GetAllAvailableChallengesAsync()
        {
            var challenge = await _customChallengesApi.GetAvailableChallengesAsync();

            var challengesDto = new ChallengesDto()
            {
                challenges = new List<Challenge>() {challenge},
            };

            return challengesDto;
        }

        /// <summary>
        /// The group argument is ignored: every group gets the same result as
        /// GetAllAvailableChallengesAsync.
        /// </summary>
        public Task<ChallengesDto> GetAvailableChallengeAsync(ChallengesGroup challengeGroup)
        {
            return GetAllAvailableChallengesAsync();
        }
    }
}
