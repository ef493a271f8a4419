/*
 * Declares the asynchronous calls for a rewarded-video bonus: reading its info, and creating a
 * transaction from a transaction key and a placement.
 */
using Slots.Common.API.Model.Advertising.Bonus;
using System.Threading.Tasks;

namespace Slots.Common.API.Abstract
{
  public interface IAdvertisingBonusApi
  {
    Task<RewardedVideoInfoResponse> GetRewardedVideoInfoAsync();
    Task<RewardedVideoTransactionResponse> CreateRewardedVideoTransactionAsync(string transactionKey, string placement);
  }
}
