/*
 * Declares calls that send a selected item with its payment transaction id and read the available
 * cards.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Collectibles;

namespace Slots.Common.API.Abstract
{
    public interface ILotteryApi
    {
        Task SendSelectedItemAsync(int itemId, long paymentTransactionId);
        Task<AwmAvailableCardsResponse> GetAvailableCardsAsync();
    }
}
