/*
 * Declares the asynchronous calls of a tickets feature. Summary and quantity both return
 * TicketsSummaryResponse, and package rewards are looked up by a list of ids. Package types,
 * tutorial state and a feature timer are read, and the lobby and in-game tutorials are reported
 * finished.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model;
using Slots.Common.API.Model.LotteryTickets;

namespace Slots.Common.API.Abstract
{
  public interface ITicketsServiceApi
  {
    Task<TicketsSummaryResponse> GetTicketsSummaryResponseAsync();
    Task<TicketsSummaryResponse> GetTicketsQuantityResponseAsync();
    Task<TicketsRewardResponse> GetPackagesInfoAsync(IList<long> packageIds);
    Task<IList<PackageTypeResponse>> GetPackageTypesResponseAsync();
    Task<TicketTutorialsStateResponse> GetTicketTutorialsStateAsync();
    Task<ServerResponseBase> PostFinishLobbyTutorialAsync();
    Task<ServerResponseBase> PostFinishInGameTutorialAsync();
    Task<TicketsTimerResponse> GetFeatureTimerAsync();
  }
}
