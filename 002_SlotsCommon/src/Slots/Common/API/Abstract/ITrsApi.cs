/*
 * Async contract that returns the client benefits in a BenefitsResponse.
 */
using Slots.Common.API.Model.Trs;
using System.Threading.Tasks;

namespace Slots.Common.API.Abstract {
  public interface ITrsApi {
    Task<BenefitsResponse> GetClientBenefits();
  }
}
