/*
 * Creates a text content item holder for the buy-bonus popup asynchronously, cancellable by token.
 */
namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder.Processors
{
    using System.Threading;
    using System.Threading.Tasks;

    public interface IBuyBonusTextItemFactory
    {
        Task<IBuyBonusContentItemHolder> CreateTextItemAsync(CancellationToken token);
    }
}
