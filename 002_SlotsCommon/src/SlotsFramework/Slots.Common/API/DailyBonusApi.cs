/*
 * Reads and collects the daily bonus for a game type on the casino server, using the conveyor's
 * wrap-exception request path. No addresses are made in the constructor. Each method builds its
 * address lazily and caches it in a field, and rebuilds it when the cached path differs from what
 * the call needs.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Newtonsoft.Json;
using PlaytikaHttp.Query;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.DailyBonus;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class DailyBonusApi : ApiBaseWithSessionCheck, IDailyBonusApi
    {
        private const string DailyBonusAddress = "games/{0}/daily-bonus";
        private RpcAddress _getDailyBonusAddress;
        private RpcAddress _colectDailyBonusAddress;

        public DailyBonusApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor,
            new BaseServerCommunicator(ServerType.Casino))
        {
        }

        public Task<DailyBonusInfoResponse> GetDailyBonusInfoAsync(string gameType)
        {
            // The cache holds only the last game type. Alternating calls for "a" and "b" rebuild
            // the address each time, first "games/a/daily-bonus" and then "games/b/daily-bonus".
            if (_getDailyBonusAddress?.RpcMethod != string.Format(DailyBonusAddress, gameType))
            {
                _getDailyBonusAddress = CreateAddressGet(string.Format(DailyBonusAddress, gameType));
            }

            return RequestConveyor.MakeRequestWithWrapExceptionAsync<DailyBonusInfoResponse>(_getDailyBonusAddress,
                () => new { });
        }

        public Task<CollectDailyBonusResponse> CollectDailyBonusInfoAsync(string gameType,
            int friendsBonusCount = -1)
        {
            // The collect path does not depend on the game type, so after the first call the
            // cached address is normally reused. The game type travels in the JSON body instead.
            if (_colectDailyBonusAddress?.RpcMethod != "daily-bonus-collector")
            {
                _colectDailyBonusAddress = CreateAddressPost("daily-bonus-collector");
            }

            return RequestConveyor.MakeRequestWithWrapExceptionAsync<CollectDailyBonusResponse>(
                _colectDailyBonusAddress, () =>
                {
                    var result = new CollectDailyBonusRequest {gameTypeName = gameType};
                    // Only a positive count turns on recalculation. The default -1 and 0 both
                    // leave recalculateWithFriends and invitedFriendsCount unset.
                    if (friendsBonusCount > 0)
                    {
                        result.recalculateWithFriends = true;
                        result.invitedFriendsCount = friendsBonusCount;
                    }

                    return result;
                }, JsonConvert.SerializeObject, "application/json");
        }
    }
}
