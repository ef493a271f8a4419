/*
 * Requests for a slot market: a gem check, a start-game response, and collect calls that return
 * whatever CollectResponse subtype the caller names.
 */
namespace TelmeRia.Slot.SlotMarket
{
    using TelmeRia.Core.ReelNetAPI;
    using System.Threading.Tasks;

    using Slots.Common.API.Model.Machine;
    using System.Threading;

    public interface ISlotMarketRequestHelper
    {
        bool IsEnoughGemsToBuyCard(int gemsCount);

        /// <summary>
        /// Naming the type in full keeps it from resolving against the other imported namespace.
        /// </summary>
        Task<TelmeRia.Core.ReelNetAPI.StartGameResponse> GetStartGameResponseAsync();

        Task<T> CollectItemOnPageAsync<T>(int cardId, int currentPageId, CancellationToken token) where T : CollectResponse;
        Task<T> CollectItemAsync<T>(int i, CancellationToken token) where T : CollectResponse;
    }
}
