/*
 * Creates a BuyBonusPurchasePopupBuilder for a chosen UiControl subtype, which must be given as an
 * explicit type argument.
 */
using Slots.Common.Screen;

namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder
{
    public interface IBuyBonusPurchasePopupBuilderFactory
    {
        BuyBonusPurchasePopupBuilder<TUiControl> Create<TUiControl>() where TUiControl : UiControl;
    }
}
