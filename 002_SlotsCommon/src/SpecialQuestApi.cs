/*
 * Claims the special quest reward by posting an empty object to the "collect" address on the
 * SpecialQuest server. That address is built once in the constructor, and the response is read as
 * Challenges2SpecialDataResponse.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Challenges2;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class SpecialQuestApi : ApiBaseWithSessionCheck, ISpecialQuestApi
    {
        private readonly RpcAddress _claimAddress;

        public SpecialQuestApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.SpecialQuest))
        {
            _claimAddress = CreateAddressPost("collect");
        }

        public Task<Challenges2SpecialDataResponse> ClaimAsync() => RequestConveyor
            .MakeRequestAsync<Challenges2SpecialDataResponse>(_claimAddress, () => new object());
    }
}
