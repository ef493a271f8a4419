/*
 * Async contract for advertising: reading ad info, creating an ad transaction, and reading the
 * reward config for, or trying to grant the reward of, a transaction key string.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Advertising;

namespace Slots.Common.API.Abstract
{
    /// <summary>
    /// Has been used by a client.
    /// </summary>
    public interface IAdvertisingApi
    {
        Task<AdvertisingInfoResponse> GetAdvertisingInfoAsync();

        /// <summary>
        /// When respin is omitted, it is false.
        /// </summary>
        Task<AdvertisingTransactionResponse> CreateAdvertisingTransactionAsync(
            string transactionKey, 
            string placement, 
            string adManager, 
            bool respin = false);

        Task<AdvertisingRewardConfigResponse> GetAdvertisingRewardConfigAsync(string transactionKey);
        /// <summary>
        /// The result is typed only as object, so callers must know its shape.
        /// </summary>
        Task<object> TryGrantAdvertisingRewardAsync(string transactionKey);
    }
}
