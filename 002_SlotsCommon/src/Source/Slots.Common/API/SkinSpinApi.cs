/*
 * Reads and changes the user's skin state on the SkinSpin server. The state address is fixed and
 * built once. Claim and activate format the skin id into their paths on every call, so 7 gives
 * "user/skin/7/claim", and they mark those addresses WithExpectNullData.
 */
namespace Slots.Common.API
{
    using System.Threading.Tasks;
    using ApiCommunication.Network;
    using Abstract;
    using Infra.Communicators;
    using Model.SkinSpin;
    using RequestConveyor;
    using Network;

    public class SkinSpinApi : ApiBaseWithSessionCheck, ISkinSpinApi
    {
        private static readonly string RelativeAddressState = "user";

        private static readonly string RelativeAddressClaim = "user/skin/{0}/claim";

        private static readonly string RelativeAddressActivate = "user/skin/{0}/activate";

        private readonly RpcAddress _stateAddress;

        public SkinSpinApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.SkinSpin))
        {
            _stateAddress = CreateAddressGet(RelativeAddressState);
        }

        public Task<SkinSpinDTO> GetStateAsync() =>
            RequestConveyor.MakeRequestAsync<SkinSpinDTO>(_stateAddress, () => new object());

        /// <summary>
        /// The response is requested as object and the method returns a plain Task, so callers only
        /// await completion and receive no payload.
        /// </summary>
        public Task ClaimSkinAsync(int skinId) => RequestConveyor.MakeRequestAsync<object>(
            CreateAddressPost(string.Format(RelativeAddressClaim, skinId)).WithExpectNullData(), () => new object());

        public Task ActivateSkinAsync(int skinId) => RequestConveyor.MakeRequestAsync<object>(
            CreateAddressPost(string.Format(RelativeAddressActivate, skinId)).WithExpectNullData(),
            () => new object());
    }
}
