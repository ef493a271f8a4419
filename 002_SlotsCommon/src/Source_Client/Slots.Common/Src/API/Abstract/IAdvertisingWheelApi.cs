/*
 * Declares asynchronous calls for an advertising wheel: reading its info, creating a transaction
 * by key and placement with an optional respin flag, and, by transaction key, reading the reward
 * config and trying to grant the reward.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Advertising.Wheel;

namespace Slots.Common.API.Abstract
{
  public interface IAdvertisingWheelApi
  {
    Task<AdvertisingInfoResponse> GetAdvertisingInfoAsync();
    Task<AdvertisingTransactionResponse> CreateAdvertisingTransactionAsync(string transactionKey, string placement, bool respin = false);
    Task<AdvertisingWheelRewardConfigResponse> GetAdvertisingWheelRewardConfigAsync(string transactionKey);
    Task<object> TryGrantAdvertisingWheelRewardAsync(string transactionKey);
  }
}
