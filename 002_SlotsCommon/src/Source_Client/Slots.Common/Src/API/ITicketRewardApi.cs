/*
 * Declares one asynchronous call that fetches the ticket reward package.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.TicketReward;

namespace Slots.Common.API
{
  public interface ITicketRewardApi
  {
    Task<TicketRewardPackageResponse> GetTicketPackageAsync();
  }
}
