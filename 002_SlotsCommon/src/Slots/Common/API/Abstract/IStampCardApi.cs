/*
 * Async contract that fetches stamp card info for a card type string.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.StampCard;

namespace Slots.Common.API.Abstract {
  public interface IStampCardApi {
    Task<StampCardInfoResponse> GetStampCardInfoAsync(string cardType);
  }
}
