/*
 * Creates an IBuyBonusContentItemHolder asynchronously and cancellably; the holder exposes a
 * ContainerNode.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder.Processors
{
    public interface IBuyBonusBonusItemsFactory
    {
        Task<IBuyBonusContentItemHolder> CreateBonusItemsAsync(CancellationToken token);
    }
}
