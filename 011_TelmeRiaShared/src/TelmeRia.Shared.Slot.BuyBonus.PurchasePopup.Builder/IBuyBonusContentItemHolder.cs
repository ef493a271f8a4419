/*
 * Exposes a ContainerNode through a read-only Node property.
 */
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder
{
    public interface IBuyBonusContentItemHolder
    {
        ContainerNode Node { get; }
    }
}
