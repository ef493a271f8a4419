/*
 * Client for the Challenges2 quest server: it reads quest and probability state, claims a quest or
 * a probability claim, skips a quest by rule id, and forces quest regeneration. Each method pairs
 * a prebuilt address with a body factory and returns the conveyor's task. The addresses are built
 * once in the constructor and never changed. Only the skip call names a JSON serializer and
 * content type; the others use the conveyor's default overload.
 */
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Challenges2;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class Challenges2Api : ApiBaseWithSessionCheck, IChallenges2Api
    {
        private readonly RpcAddress _getChallenges2UserStateAddress;
        private readonly RpcAddress _postChallenges2ClaimAddress;
        private readonly RpcAddress _postChallenges2RegenerateQuests;

        private readonly RpcAddress _probabilityClaimAddress;
        private readonly RpcAddress _getProbabilityStateAddress;

        private readonly RpcAddress _questSkipAddress;

        public Challenges2Api(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.Challenges2))
        {
            // Every address except probability claim and quest skip is marked WithExpectNullData.
            _getChallenges2UserStateAddress = CreateAddressGet("state").WithExpectNullData();
            _postChallenges2ClaimAddress = CreateAddressPost("claim").WithExpectNullData();

            _probabilityClaimAddress = CreateAddressPost("probability/claim");
            _getProbabilityStateAddress = CreateAddressGet("probability/state").WithExpectNullData();

            // Unlike its siblings, this relative path starts with a slash.
            _postChallenges2RegenerateQuests = CreateAddressPost("/quest/force").WithExpectNullData();

            _questSkipAddress = CreateAddressPost("quest/skip");
        }

        public Task<Challenges2DataResponse> GetChallenges2UserStateAsync()
        {
            return RequestConveyor.MakeRequestAsync<Challenges2DataResponse>(_getChallenges2UserStateAddress, () => new object());
        }

        public Task<Challenges2ClaimResponse> PostChallenges2ClaimAsync(int questId)
        {

            // A claim picks its quest by an int questId, whereas skipping takes a long ruleId.
            return RequestConveyor.MakeRequestAsync<Challenges2ClaimResponse>(_postChallenges2ClaimAddress, () => new QuestItemRequest
            {
                questId = questId
            });
        }

        public Task<Challenges2ProbabilityClaimResponse> ClaimProbabilityAsync()
        {
            return RequestConveyor.MakeRequestAsync<Challenges2ProbabilityClaimResponse>(_probabilityClaimAddress, () => new object());
        }

        public Task<Challenges2SkipResponse> SkipQuestAsync(long ruleId)
        {
            // The body is built inside the factory, so each invocation gets a fresh
            // SkipQuestRequest.
            return RequestConveyor.MakeRequestAsync<Challenges2SkipResponse>(_questSkipAddress, () => new SkipQuestRequest
            {
                ruleId = ruleId
            }, JsonConvert.SerializeObject, "application/json");
        }

        /// <summary>
        /// The response is requested as object and the method returns a plain Task, so the caller
        /// learns only whether the call completed or failed.
        /// </summary>
        public Task PostRegenerateQuestsAsync()
        {
            return RequestConveyor.MakeRequestAsync<object>(_postChallenges2RegenerateQuests, () => new object());
        }

        public Task<Challenges2ProbabilityDataResponse> GetChallenges2ProbabilityStateAsync()
        {
            return RequestConveyor.MakeRequestAsync<Challenges2ProbabilityDataResponse>(_getProbabilityStateAddress, () => new object());
        }
    }
}
