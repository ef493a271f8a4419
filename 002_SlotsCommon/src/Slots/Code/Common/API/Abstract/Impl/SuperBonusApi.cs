/*
 * Wraps the super bonus service: it reads status and wheel settings, spins a wheel, confirms a
 * dice roll, acknowledges dice expiration and registers the user as onboarded. All six addresses
 * are built once in the constructor, and each method sends one request through the session-checked
 * conveyor. The three actions that return a plain Task use object as the response type and use
 * addresses marked with WithExpectNullData.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Bonus;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class SuperBonusApi: ApiBaseWithSessionCheck, ISuperBonusApi
    {
        private readonly RpcAddress _getSuperBonusStatusAddress;
        private readonly RpcAddress _getSuperBonusSettingsAddress;
        private readonly RpcAddress _spinSuperBonusAddress;
        private readonly RpcAddress _confirmRollSuperBonusDiceAddress;
        private readonly RpcAddress _expirationAckSuperBonusDiceAddress;
        private readonly RpcAddress _postUserSuperBonusInfoAddress;

        public SuperBonusApi(IRequestConveyorWithSessionCheck requestConveyor): 
            base(requestConveyor, new EmptyServerCommunicator(ServerType.SuperBonus))
        {
            // GetSuperBonusStatusAsync reads "info", while GetSuperBonusInfoAsync reads
            // "wheel/settings".
            _getSuperBonusStatusAddress = CreateAddressGet("info");
            _getSuperBonusSettingsAddress = CreateAddressGet("wheel/settings");
            _spinSuperBonusAddress = CreateAddressPost("wheel/spin");
            _confirmRollSuperBonusDiceAddress = CreateAddressPost("dice/confirm").WithExpectNullData();
            _expirationAckSuperBonusDiceAddress = CreateAddressPost("dice/expirationAck").WithExpectNullData();
            _postUserSuperBonusInfoAddress = CreateAddressPost("onboard").WithExpectNullData();
        }

        public Task OnBoardSuperBonusUserAsync()
        {
            // The response type is object and the method returns a plain Task, so the caller gets
            // no result from the reply.
            return RequestConveyor.MakeRequestAsync<object>(_postUserSuperBonusInfoAddress, () => new object());
        }
        
        public Task<SuperBonusStatusDto> GetSuperBonusStatusAsync()
        {
            return RequestConveyor.MakeRequestAsync<SuperBonusStatusDto>(_getSuperBonusStatusAddress, () => new object());
        }

        public Task<SuperBonusInfoResponse> GetSuperBonusInfoAsync(string wheelType)
        {
            // The wheel type goes in a SuperBonusInfoRequest on the GET settings address. No
            // createQuery or media type is given, so encoding is left to the conveyor's defaults.
            return RequestConveyor.MakeRequestAsync<SuperBonusInfoResponse>(_getSuperBonusSettingsAddress, () => new SuperBonusInfoRequest
            {
                wheelType = wheelType
            });
        }

        public Task<SuperBonusSpinResult> SpinSuperBonusAsync(string wheelType)
        {
            // Uses the same request type as the settings call, so a spin names its wheel the same
            // way.
            return RequestConveyor.MakeRequestAsync<SuperBonusSpinResult>(_spinSuperBonusAddress, () => new SuperBonusInfoRequest
            {
                wheelType = wheelType
            });
        }
        
        public Task ConfirmRollSuperBonusAsync()
        {
            return RequestConveyor.MakeRequestAsync<object>(_confirmRollSuperBonusDiceAddress, () => new object());
        }
        
        public Task AcknowledgeDiceExpirationAsync()
        {
            return RequestConveyor.MakeRequestAsync<object>(_expirationAckSuperBonusDiceAddress, () => new object());
        }
    }
}
