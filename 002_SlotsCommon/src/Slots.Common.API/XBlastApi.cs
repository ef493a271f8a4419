/*
 * Client for the blast game service. The constructor builds three addresses once. Each method
 * wraps a typed authenticated request in a lambda that copies its arguments into the request, then
 * awaits the conveyor, so exceptions surface through the returned task. The info and progress
 * calls share XBlastGameBoardInfoRequest, since both send only blastGameId.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.Model.XBlast;
using Slots.Common.API.Model.XBlast.Api.Requests;
using Slots.Common.API.Model.XBlast.Api.Response.GameBoardInfo;
using Slots.Common.API.Model.XBlast.Api.Response.GameProgress;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class XBlastApi : AuthenticatedApi, IXBlastApi
    {
        private readonly RpcAddress _getBlastGameInfo;
        private readonly RpcAddress _getBlastGameProgress;
        private readonly RpcAddress _blastGamePickItem;

        public XBlastApi(IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor)
            : base(gameSession, requestConveyor, new BaseServerCommunicator(ServerType.XBlast))
        {
            // The two read addresses come from CreateAddressGet; pickItem is the only one built
            // with CreateAddressPost.
            _getBlastGameInfo = CreateAddressGet("getBlastGameInfo");
            _getBlastGameProgress = CreateAddressGet("getBlastGameProgress");
            _blastGamePickItem = CreateAddressPost("pickItem");
        }

        public async Task<XBlastGameBoardInfoResponse> GetBlastGameInfo(long blastGameId)
        {
            // The lambda captures blastGameId, and the request is created and filled only when the
            // conveyor invokes it.
            return await RequestConveyor.MakeRequestAsync<XBlastGameBoardInfoResponse>(
                _getBlastGameInfo, () => CreateAuthenticatedRequest<XBlastGameBoardInfoRequest>(request =>
                {
                    request.blastGameId = blastGameId;
                }), null, Communication.FormContentType);
        }

        public async Task<XBlastGameProgressResponse> GetBlastGameProgress(long blastGameId)
        {
            // Reuses the board-info request type; only the address and the reply type differ from
            // GetBlastGameInfo.
            return await RequestConveyor.MakeRequestAsync<XBlastGameProgressResponse>(
                _getBlastGameProgress, () => CreateAuthenticatedRequest<XBlastGameBoardInfoRequest>(request =>
                {
                    request.blastGameId = blastGameId;
                }), null, Communication.FormContentType);
        }

        public async Task<XBlastGamePickItemResponse> PickItem(long blastGameId, int itemPosition)
        {
            // Sends both the game id and the picked position; the reply reports the item, extra
            // picks and outcome.
            return await RequestConveyor.MakeRequestAsync<XBlastGamePickItemResponse>(
                _blastGamePickItem, () => CreateAuthenticatedRequest<XBlastGamePickItemRequest>(request =>
                {
                    request.blastGameId = blastGameId;
                    request.itemPosition = itemPosition;
                }), null, Communication.FormContentType);
        }
    }
}
