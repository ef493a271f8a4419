/*
 * Sends two requests to the activity challenge server, both carrying an
 * ActivityChallengeTypeRequest built from the caller's game id, serialized with Json.NET and sent
 * as JSON. Both addresses are created once in the constructor and reused for every call, and both
 * requests go through the session-checking request conveyor from the base class.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.ActivityChallenge;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class ActivityChallengeApi : ApiBaseWithSessionCheck, IActivityChallengeApi
    {
        public ActivityChallengeApi(RequestConveyor.IRequestConveyorWithSessionCheck requestConveyor) 
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.ActivityChallenge))
        {
            _getActivityUserStateAddress = CreateAddressGet(RelativeAddressActivityUserState);
            // Marked WithExpectNullData; RecalculateHappinessMeter reads the reply as object and
            // returns a bare Task, so callers learn only that the call completed, not a result.
            _postActivityRecalculate = CreateAddressPost(RelativeAddressActivityRecalculate).WithExpectNullData();
        }

        public Task<ActivityChallengeResponse> GetActivityChallengeUserState(string gameId)
        {
            return RequestConveyor.MakeRequestAsync<ActivityChallengeResponse>(_getActivityUserStateAddress, 
                () => new ActivityChallengeTypeRequest {gameId = gameId}, 
                JsonConvert.SerializeObject, 
                Communication.JsonContentType);
        }

        public Task RecalculateHappinessMeter(string gameId)
        {
            return RequestConveyor.MakeRequestAsync<object>(_postActivityRecalculate,
                () => new ActivityChallengeTypeRequest {gameId = gameId},
                JsonConvert.SerializeObject,
                Communication.JsonContentType);
        }
        
        /// <summary>
        /// Relative paths; the recalculate path sits beneath the user-state path.
        /// </summary>
        private const string RelativeAddressActivityUserState = "user-state";
        private const string RelativeAddressActivityRecalculate = "user-state/recalculate";

        private readonly RpcAddress _getActivityUserStateAddress;
        private readonly RpcAddress _postActivityRecalculate;
    }
}
