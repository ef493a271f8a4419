/*
 * Fetches the player's XBlast progress list from the XBlastProgress server through the
 * session-checking request conveyor. The constructor builds one GET address, and
 * GetBlastProgressInfo reuses it on every call with an empty form-urlencoded request body.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.XBlast.Api.Response;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class XBlastGameProgressApi : Abstract.ApiBaseWithSessionCheck, IXBlastGameProgressApi
    {
        /// <summary>
        /// Created once in the constructor and shared by every call.
        /// </summary>
        private readonly RpcAddress _getProgressesInfo;

        public XBlastGameProgressApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new BaseServerCommunicator(ServerType.XBlastProgress))
        {
            _getProgressesInfo = CreateAddressGet("getProgresses");
        }

        public async Task<GetXBlastProgressInfoResponse> GetBlastProgressInfo()
        {
            var result = await RequestConveyor.MakeRequestAsync<GetXBlastProgressInfoResponse>(_getProgressesInfo,
                                                                                               () => new(),
                                                                                               contentType: ApiFormat.FormUrlEncodedX);
            return result;
        }
    }
}
