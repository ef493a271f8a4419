/*
 * Reads legacy points and medals from the legacy points server, either for the calling user or for
 * another user by id. The constructor builds four GET addresses once: the plain paths serve the
 * caller, and the "/user" paths serve a requested user. Self requests send an empty object, while
 * user requests send a LegacyPointsRequest carrying requestedUserId. Medal calls return a sequence
 * of medal responses rather than a single object.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.LegacyPoint;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class LegacyPointApi : ApiBaseWithSessionCheck, ILegacyPointApi
    {
        private readonly RpcAddress _legacyPointRpcAddress;
        private readonly RpcAddress _legacyPointUserRpcAddress;
        private readonly RpcAddress _legacyPointMedalsRpcAddress;
        private readonly RpcAddress _legacyPointUserMedalsRpcAddress;

        public LegacyPointApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new BaseServerCommunicator(ServerType.LegacyPoints))
        {
            _legacyPointRpcAddress = CreateAddressGet("legacypoints");
            _legacyPointUserRpcAddress = CreateAddressGet("legacypoints/user");

            _legacyPointMedalsRpcAddress = CreateAddressGet("legacypoints/medals");
            _legacyPointUserMedalsRpcAddress = CreateAddressGet("legacypoints/medals/user");
        }

        public Task<LegacyPointsResponse> GetSelfLegacyPointsAsync()
        {
            return RequestConveyor.MakeRequestAsync<LegacyPointsResponse>(
                _legacyPointRpcAddress,
                () => new object()
            );
        }

        /// <summary>
        /// Same response type as GetSelfLegacyPointsAsync; only the address and the requestedUserId
        /// in the request differ.
        /// </summary>
        public Task<LegacyPointsResponse> GetUserLegacyPointsAsync(long userId)
        {
            return RequestConveyor.MakeRequestAsync<LegacyPointsResponse>(
                _legacyPointUserRpcAddress,
                () => new LegacyPointsRequest
                {
                    requestedUserId = userId
                }
            );
        }

        public Task<IEnumerable<LegacyPointsMedalsResponse>> GetSelfMedalsAsync()
        {
            return RequestConveyor.MakeRequestAsync<IEnumerable<LegacyPointsMedalsResponse>>(
                _legacyPointMedalsRpcAddress,
                () => new object()
            );
        }

        /// <summary>
        /// Mirrors GetUserLegacyPointsAsync but targets the user medals path and reads a sequence.
        /// </summary>
        public Task<IEnumerable<LegacyPointsMedalsResponse>> GetUserMedalsAsync(long userId)
        {
            return RequestConveyor.MakeRequestAsync<IEnumerable<LegacyPointsMedalsResponse>>(
                _legacyPointUserMedalsRpcAddress,
                () => new LegacyPointsRequest
                {
                    requestedUserId = userId
                }
            );
        }
    }
}
