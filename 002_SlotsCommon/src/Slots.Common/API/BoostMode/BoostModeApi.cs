/*
 * Exposes three read-only boost queries against the Boost server, each a GET whose address is
 * built once in the constructor and reused on every call. Each method passes an empty-object body
 * factory to the session-checking conveyor and returns its task. No state changes between calls,
 * so the methods can run in any order.
 */
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.BoostMode;
using Slots.Common.API.Model.Bundle;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Collections.Generic;
using System.Threading.Tasks;
using XLog;

namespace Slots.Common.API
{
    public class BoostModeApi : ApiBaseWithSessionCheck, IBoostModeApi
    {
        private readonly RpcAddress _boostStatesRpcAddress;
        private readonly RpcAddress _boostInfoRpcAddress;
        private readonly RpcAddress _boostConfigRpcAddress;

        public BoostModeApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new BaseServerCommunicator(ServerType.Boost))
        {
            _boostStatesRpcAddress = CreateAddressGet("boost/boostStates");
            _boostInfoRpcAddress = CreateAddressGet("boost/boostInfo");
            // Unlike the other two paths, this one has no "boost/" prefix.
            _boostConfigRpcAddress = CreateAddressGet("boost-config");
        }

        public Task<IList<BoostStateResponseDto>> GetBoostStates()
        {
            // Only this call decodes into a collection; the other two decode into a single object.
            return RequestConveyor.MakeRequestAsync<IList<BoostStateResponseDto>>( _boostStatesRpcAddress, () => new object());
        }

        public Task<BoostInfoResponseDto> GetBoostInfo()
        {
            return RequestConveyor.MakeRequestAsync<BoostInfoResponseDto>(_boostInfoRpcAddress, () => new object());
        }

        public Task<BoostConfigResponseDto> GetBoostConfig()
        {
            return RequestConveyor.MakeRequestAsync<BoostConfigResponseDto>(_boostConfigRpcAddress, () => new object());
        }
    }
}
