/*
 * Wraps the Challenges2Bar server's two endpoints in typed async calls. The constructor builds
 * both addresses once from relative paths through the base class. Each method passes its address
 * and an empty-object body factory to the shared request conveyor and returns the conveyor's task
 * unchanged.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Challenges2;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class Challenges2BarApi : ApiBaseWithSessionCheck, IChallenges2BarApi
    {
        private readonly RpcAddress _postChallenges2RegenerateBar;
        private readonly RpcAddress _getChallenges2BarState;

        public Challenges2BarApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.Challenges2Bar))
        {
            // The regenerate call posts to the relative path "state", while reading the state uses
            // "user/state"; both methods decode into the same response type.
            _postChallenges2RegenerateBar = CreateAddressPost("state").WithExpectNullData();
            _getChallenges2BarState = CreateAddressGet("user/state");
        }

        public Task<Challenges2BarDataResponse> PostRegenerateBarAsync()
        {
            return RequestConveyor.MakeRequestAsync<Challenges2BarDataResponse>(_postChallenges2RegenerateBar, () => new object());
        }

        public Task<Challenges2BarDataResponse> GetChallenges2BarDataState()
        {
            return RequestConveyor.MakeRequestAsync<Challenges2BarDataResponse>(_getChallenges2BarState, () => new object());
        }
    }
}
