/*
 * Exposes the Loot Lift server endpoints as async calls that all go through the session-checking
 * request conveyor. The info and start addresses do not depend on a game, so the constructor
 * builds them once. Every other address puts a game id into its path and is built again on each
 * call. A caller therefore needs a GameId first, either from StartSessionAsync or from the active
 * session in the info response, before it can pick, buy save-me, accept or decline an extra pick,
 * collect, or end the game. Calls that send data serialize the body with Json.NET and send it as
 * application/json.
 */
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API.LootLift
{
    public class LootLiftApi : ApiBaseWithSessionCheck, ILootLiftApi
    {
        private const string RelativeAddressGetInfo = "info";
        private const string RelativeAddressStartSession = "game/start";
        /// <summary>
        /// {0} is replaced by the game id, so game id "g1" gives "game/g1/pick"; the other per-game
        /// paths below follow the same pattern.
        /// </summary>
        private const string RelativeAddressPick = "game/{0}/pick";
        private const string RelativeAddressCollect = "game/{0}/collect";
        private const string RelativeAddressSaveMe = "game/{0}/save-me";
        /// <summary>
        /// EndSessionAsync posts to this lose path.
        /// </summary>
        private const string RelativeAddressEndSession = "game/{0}/lose";
        private const string RelativeAddressExtraPickAccept = "game/{0}/extra-pick/accept";
        private const string RelativeAddressExtraPickDecline = "game/{0}/extra-pick/skip";

        /// <summary>
        /// Built once in the constructor because neither path holds a game id.
        /// </summary>
        private readonly RpcAddress _infoGet;
        private readonly RpcAddress _startSessionPost;

        public LootLiftApi(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new EmptyServerCommunicator(ServerType.LootLift))
        {
            _infoGet = CreateAddressGet(RelativeAddressGetInfo);
            _startSessionPost = CreateAddressPost(RelativeAddressStartSession);
        }

        public Task<LootLiftInfoDto> GetInfoAsync()
        {
            // GET with an empty object as the payload; unlike the POST calls, no serializer or
            // content type is passed here.
            return RequestConveyor.MakeRequestAsync<LootLiftInfoDto>(_infoGet, () => new object());
        }

        public Task<LootLiftStartSessionDto> StartSessionAsync(double? entranceCost)
        {
            // entranceCost may be null; with Json.NET's default settings it is then written as a
            // JSON null rather than left out.
            return RequestConveyor.MakeRequestAsync<LootLiftStartSessionDto>(
                _startSessionPost,
                () => new LootLiftStartRequest
                {
                    entranceCost = entranceCost
                },
                JsonConvert.SerializeObject,
                "application/json");
        }

        public Task<LootLiftPickDto> PickLuggageAsync(string gameId, int floorLevel, int position)
        {
            // The address is created on every call because its path holds the game id.
            return RequestConveyor.MakeRequestAsync<LootLiftPickDto>(
                CreateAddressPost(string.Format(RelativeAddressPick, gameId)),
                () => new LootLiftPickRequest
                {
                    floorLevel = floorLevel,
                    position = position
                },
                JsonConvert.SerializeObject,
                "application/json");
        }

        public Task CollectRewardsAsync(string gameId)
        {
            // The address is flagged with WithExpectNullData and the result is typed as object, so
            // callers get a bare Task with no value.
            var address = CreateAddressPost(string.Format(RelativeAddressCollect, gameId))
                .WithExpectNullData();
            return RequestConveyor.MakeRequestAsync<object>(
                address,
                () => new object());
        }

        public Task<LootLiftSaveMeDto> SaveMeAsync(string gameId, double cost)
        {
            return RequestConveyor.MakeRequestAsync<LootLiftSaveMeDto>(
                CreateAddressPost(string.Format(RelativeAddressSaveMe, gameId)),
                () => new LootLiftSaveMeRequest
                {
                    cost = cost,
                },
                JsonConvert.SerializeObject,
                "application/json");
        }

        public Task EndSessionAsync(string gameId)
        {
            // Same shape as CollectRewardsAsync: there is no response data to read, only
            // completion or failure.
            var address = CreateAddressPost(string.Format(RelativeAddressEndSession, gameId))
                .WithExpectNullData();
            return RequestConveyor.MakeRequestAsync<object>(
                address,
                () => new object());
        }

        public Task<LootLiftExtraPickDto> ExtraPickAcceptAsync(string gameId, double cost)
        {
            // The cost goes out as a double, while the offered ExtraPickCost in the session and
            // pick DTOs is an int?, which converts implicitly.
            return RequestConveyor.MakeRequestAsync<LootLiftExtraPickDto>(
                CreateAddressPost(string.Format(RelativeAddressExtraPickAccept, gameId)),
                () => new LootLiftExtraPickCost
                {
                    cost = cost,
                },
                JsonConvert.SerializeObject,
                "application/json");
        }

        public Task<LootLiftExtraPickDto> ExtraPickDeclineAsync(string gameId)
        {
            // Declining sends an empty object body but, like accepting, still returns the
            // resulting floor and state.
            return RequestConveyor.MakeRequestAsync<LootLiftExtraPickDto>(
                CreateAddressPost(string.Format(RelativeAddressExtraPickDecline, gameId)),
                () => new object(),
                JsonConvert.SerializeObject,
                "application/json");
        }
    }
}
