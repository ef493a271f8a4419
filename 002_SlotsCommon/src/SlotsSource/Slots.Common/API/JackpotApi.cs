/*
 * Reads public jackpot data and runs jackpot minigames on the jackpot server. The constructor
 * builds the fixed addresses for the jackpot list and for minigame creation once. The play address
 * is built per call because it embeds the minigame id. This class does not send eligible-bet
 * queries itself; it forwards them to the injected JackpotEligibleTotalBetApi, which targets the
 * Casino server type.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Jackpot;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class JackpotApi : ApiBaseWithSessionCheck, IJackpotMinigameApi
    {
        private readonly JackpotEligibleTotalBetApi _eligibleTotalBetApi;
        private readonly RpcAddress _jackpotsAddress;

        private readonly RpcAddress _minigamesCreateAddress;

        public JackpotApi(IRequestConveyorWithSessionCheck requestConveyor, JackpotEligibleTotalBetApi eligibleTotalBetApi) : base(requestConveyor, new BaseServerCommunicator(ServerType.Jackpot))
        {
            _eligibleTotalBetApi = eligibleTotalBetApi;
            _jackpotsAddress = CreateAddressGet("public/jackpots");
            _minigamesCreateAddress = CreateAddressPost("minigames/create");
        }

        /// <summary>
        /// The three flags map directly onto the request's include_static_data, include_winners and
        /// include_top_winners fields.
        /// </summary>
        public Task<JackpotsDto> GetJackpots(bool includeStaticData, bool includeWinners, bool includeTopWinners)
        {
            return RequestConveyor.MakeRequestAsync<JackpotsDto>(_jackpotsAddress, () =>
                new JackpotsRequest
                {
                    include_static_data = includeStaticData,
                    include_winners = includeWinners,
                    include_top_winners = includeTopWinners
                }
            );
        }

        public Task<IEnumerable<EligibleTotalBetItem>> GetEligibleTotalBets(int gameId, double[] bets)
        {
            return _eligibleTotalBetApi.GetEligibleTotalBets(gameId, bets);
        }

        /// <summary>
        /// The token is sent under the field name evidence_token.
        /// </summary>
        public Task<JackpotCreateMinigameResponse> CreateMinigame(string token)
        {
            return RequestConveyor.MakeRequestAsync<JackpotCreateMinigameResponse>(_minigamesCreateAddress, () =>
                new JackpotCreateMinigameRequest
                {
                    evidence_token = token
                }
            );
        }

        public Task<JackpotPlayMinigameResponse> PlayMinigame(long minigameId, string version)
        {
            // A new RpcAddress is made on each call. For example, minigameId 42 gives
            // "minigames/42/play".
            var address = CreateAddressPost($"minigames/{minigameId}/play");

            return RequestConveyor.MakeRequestAsync<JackpotPlayMinigameResponse>(address, () =>
                new JackpotPlayMinigameRequest
                {
                    version = version
                }
            );
        }
    }
}
