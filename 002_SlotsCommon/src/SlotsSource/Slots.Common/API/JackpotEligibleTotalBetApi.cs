/*
 * Fetches the eligible total bets for one game from the Casino server type; JackpotApi forwards
 * its eligibility queries here.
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
    public class JackpotEligibleTotalBetApi : ApiBaseWithSessionCheck
    {

        public JackpotEligibleTotalBetApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.Casino))
        { }

        public async Task<IEnumerable<EligibleTotalBetItem>> GetEligibleTotalBets(int gameId, double[] bets)
        {

            // The address is built per call because the game id is in the path; for example,
            // gameId 7 gives "allowedTotalBet/7/eligibleTotalBets/v2". The bets array goes into
            // the request object as it is.
            var rpcAddress = CreateAddressGet($"allowedTotalBet/{gameId}/eligibleTotalBets/v2");

            return await RequestConveyor.MakeRequestAsync<IEnumerable<EligibleTotalBetItem>>(rpcAddress, () =>
            new EligibleTotalBetsRequest
            {
                bets = bets
            });
        }
    }
}
