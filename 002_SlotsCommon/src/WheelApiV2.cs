/*
 * Calls the V2 wheel endpoints through the session-checked conveyor, building each path from a
 * format string and the wheel type's String() value. The user state for several types is fetched
 * with one request per type, run at the same time. A single wheel is read through the batch
 * settings call. Spin sends a JSON body, while collect uses a query-string address with the
 * default form media type. Both take the user and session ids from the game session.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Ext;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Wheel;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API.WheelApi
{
    public class WheelApiV2 : ApiBaseWithSessionCheck, IWheelApi
    {
        private readonly IGameSession _gameSession;
        /// <summary>
        /// {0} is the wheel type string; in the spin and collect formats, {1} is the wheel id.
        /// </summary>
        private readonly string _getWheelsFormat = "v2/wheel/{0}/settings";
        private readonly string _userWheelFormat = "v2/wheel/{0}/user";
        private readonly string _spinFormat = "v2/wheel/{0}/user/{1}/spin";
        private readonly string _collectFormat = "v2/wheel/{0}/user/{1}/collect";

        public WheelApiV2(IGameSession gameSession, IRequestConveyorWithSessionCheck requestConveyor):
            base(requestConveyor, new EmptyServerCommunicator(ServerType.Wheel))
        {
            _gameSession = gameSession;
        }

        public Task<WheelStateResponse> GetUserStateAsync(WheelType type)
        {
            return RequestConveyor.MakeRequestAsync<WheelStateResponse>(CreateAddressGet(string.Format(_userWheelFormat, type.String())), () => new object());
        }

        /// <summary>
        /// Returns an empty list for a null or empty array. Otherwise it starts every request
        /// first, then awaits them in array order, adding each response's Wheels to the result.
        /// </summary>
        public async Task<IList<WheelStateResponseWheel>> GetUserStatesByTypeAsync(WheelType[] types)
        {
            var result = new List<WheelStateResponseWheel>();
            if (types.IsNullOrEmpty())
            {
                return result;
            }
            var responses = new List<Task<WheelStateResponse>>();
            foreach (var wheelType in types)
            {
                responses.Add(GetUserStateAsync(wheelType));
            }

            foreach (var response in responses)
            {
                result.AddRange((await response).Wheels);
            }

            return result;
        }

        public async Task<WheelStateResponseWheel> GetWheelAsync(WheelType type, long wheelId)
        {
            // The id is wrapped in a one-item list for the batch call. If the server returns no
            // wheel, the default value is returned.
            var wheels = await GetWheelsAsync(type, new List<long>{ wheelId });
            return wheels.FirstOrDefault();
        }

        public Task<IList<WheelStateResponseWheel>> GetWheelsAsync(WheelType type, IEnumerable<long> wheelIds)
        {
            // The ids are joined with commas, so [3, 7] is sent as wheelIds=3,7.
            return RequestConveyor.MakeRequestAsync<IList<WheelStateResponseWheel>>(CreateAddressGet(string.Format(_getWheelsFormat, type.String())),
                () => new WheelsBatchRequest { wheelIds = string.Join(",", wheelIds) });
        }

        public Task<WheelSpinResponse> SpinAsync(WheelType type, long wheelId)
        {
            // The DTO factory reads SessionInfo only when the conveyor invokes it, not when
            // SpinAsync is called. The body is serialized by JsonConvert and sent as
            // application/json.
            return RequestConveyor.MakeRequestAsync<WheelSpinResponse>(
                CreateAddressPost(string.Format(_spinFormat, type.String(), wheelId.ToString())),
                () => new WheelSpinRequestV2 { userId = _gameSession.SessionInfo.userDbId.ToString(), sessionId = _gameSession.SessionInfo.sessionId}, JsonConvert.SerializeObject, "application/json");
        }

        public Task<WheelCollectResponse> CollectAsync(WheelType type, long wheelId)
        {
            // Unlike spin, this uses a POST address with a query string and the conveyor's default
            // media type.
            return RequestConveyor.MakeRequestAsync<WheelCollectResponse>(
                CreateAddressPostWithQueryString(string.Format(_collectFormat, type.String(), wheelId.ToString())),
                () => new WheelCollectRequestV2 { userId = _gameSession.SessionInfo.userDbId.ToString(), sessionId = _gameSession.SessionInfo.sessionId});
        }
    }

    /// <summary>
    /// Field names are lower case as written, since JsonConvert serializes them by their declared
    /// names.
    /// </summary>
    class WheelSpinRequestV2
    {
        public string userId;
        public string sessionId;
    }

    class WheelCollectRequestV2
    {
        public string userId;
        public string sessionId;
    }
}
