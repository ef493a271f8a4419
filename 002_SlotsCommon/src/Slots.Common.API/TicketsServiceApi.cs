/*
 * Client for the lottery tickets service. The constructor builds every address once from a
 * relative path. Each method sends an authenticated request to one of them through the request
 * conveyor, with form content type, and returns the conveyor's task without awaiting it. The two
 * tutorial addresses are marked WithExpectNullData, and their calls are typed as
 * ServerResponseBase. Only GetPackagesInfoAsync sends extra data, a comma-joined list of ids.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.Model.LotteryTickets;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class TicketsServiceApi : AuthenticatedApi, ITicketsServiceApi
    {
        private readonly RpcAddress _getUserBalance;
        private readonly RpcAddress _getUserBalanceQuantity;
        private readonly RpcAddress _getPackagesInfo;
        private readonly RpcAddress _getPackagesTypesInfo;
        private readonly RpcAddress _getTutorialsState;
        private readonly RpcAddress _postLobbyTutorShown;
        private readonly RpcAddress _postInGameTutorShown;
        private readonly RpcAddress _getFeatureTimer;
        
        public TicketsServiceApi(IGameSession gameSession, IRequestConveyorWithAnalytics requestConveyor) 
            : base(gameSession, requestConveyor, new EmptyServerCommunicator(ServerType.LotteryTickets))
        {
            _getUserBalance = CreateAddressGet("userBalance");
            // Same balance path with a quantity suffix; both balance calls read into
            // TicketsSummaryResponse.
            _getUserBalanceQuantity = CreateAddressGet("userBalance/quantity");
            _getPackagesInfo = CreateAddressGet("package/info/reduced");
            _getPackagesTypesInfo = CreateAddressGet("packageTypes");
            _getTutorialsState = CreateAddressGet("tutorial");
            // Only these two post addresses carry WithExpectNullData, and they pair with the
            // ServerResponseBase-typed methods below.
            _postLobbyTutorShown = CreateAddressPost("tutorial/lobby").WithExpectNullData();
            _postInGameTutorShown = CreateAddressPost("tutorial/machine").WithExpectNullData();
            _getFeatureTimer = CreateAddressGet("gameTimer");
        }
        
        public Task<TicketsSummaryResponse> GetTicketsSummaryResponseAsync()
        {
            // Passing CreateAuthenticatedRequest as a method group means the request is built when
            // the conveyor calls it, not when this method runs.
            return RequestConveyor.MakeRequestAsync<TicketsSummaryResponse>(_getUserBalance, CreateAuthenticatedRequest, 
                null, Communication.FormContentType);
        }
        
        /// <summary>
        /// Reads the quantity endpoint into the same TicketsSummaryResponse shape as the full
        /// balance call.
        /// </summary>
        public Task<TicketsSummaryResponse> GetTicketsQuantityResponseAsync()
        {
            return RequestConveyor.MakeRequestAsync<TicketsSummaryResponse>(_getUserBalanceQuantity, CreateAuthenticatedRequest, 
                null, Communication.FormContentType);
        }

        public Task<TicketsRewardResponse> GetPackagesInfoAsync(IList<long> packageIds)
        {
            // The lambda joins the ids only when the conveyor runs it, so the list is read at that
            // point. For example, [3, 7, 12] becomes "3,7,12", and a null list makes string.Join
            // throw ArgumentNullException.
            return RequestConveyor.MakeRequestAsync<TicketsRewardResponse>(_getPackagesInfo, 
                () => CreateAuthenticatedRequest<TicketsRewardRequest>(request => request.packageIds = string.Join(",", packageIds)), 
                null, Communication.FormContentType);
        }

        public Task<IList<PackageTypeResponse>> GetPackageTypesResponseAsync()
        {
            // Reads the reply straight into a list of package types, with no wrapper object.
            return RequestConveyor.MakeRequestAsync<IList<PackageTypeResponse>>(_getPackagesTypesInfo, 
                CreateAuthenticatedRequest, null, Communication.FormContentType);
        }

        public Task<TicketTutorialsStateResponse> GetTicketTutorialsStateAsync()
        {
            return RequestConveyor.MakeRequestAsync<TicketTutorialsStateResponse>(_getTutorialsState, 
                CreateAuthenticatedRequest, null, Communication.FormContentType);
        }

        public Task<ServerResponseBase> PostFinishLobbyTutorialAsync()
        {
            // Posts to the lobby tutorial address, whose WithExpectNullData marking pairs with the
            // ServerResponseBase reply type.
            return RequestConveyor.MakeRequestAsync<ServerResponseBase>(_postLobbyTutorShown, CreateAuthenticatedRequest, 
                null, Communication.FormContentType);
        }

        public Task<ServerResponseBase> PostFinishInGameTutorialAsync()
        {
            // Same pattern as the lobby tutorial call, sent to the machine tutorial address.
            return RequestConveyor.MakeRequestAsync<ServerResponseBase>(_postInGameTutorShown, CreateAuthenticatedRequest, 
                null, Communication.FormContentType);
        }

        public Task<TicketsTimerResponse> GetFeatureTimerAsync()
        {
            // Reads the game timer, whose StartTs and EndTs come back as nullable values.
            return RequestConveyor.MakeRequestAsync<TicketsTimerResponse>(_getFeatureTimer, CreateAuthenticatedRequest, 
                null, Communication.FormContentType);
        }
    }
}
