/*
 * Creates popup builders for the buy-bonus purchase popup. Each builder gets the same three
 * injected factories, which it uses to create the control and its bonus-item and text content.
 */
using TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder.Processors;
using Slots.Common.Screen;

namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder
{
    public class DefaultBuyBonusPurchasePopupBuilderFactory : IBuyBonusPurchasePopupBuilderFactory
    {
        private readonly IUiControlFactory _uiControlFactory;
        private readonly IBuyBonusBonusItemsFactory _buyBonusBonusItemsFactory;
        private readonly IBuyBonusTextItemFactory _buyBonusTextItemFactory;

        public DefaultBuyBonusPurchasePopupBuilderFactory(IUiControlFactory uiControlFactory, IBuyBonusBonusItemsFactory buyBonusBonusItemsFactory, IBuyBonusTextItemFactory buyBonusTextItemFactory)
        {
            _uiControlFactory = uiControlFactory;
            _buyBonusBonusItemsFactory = buyBonusBonusItemsFactory;
            _buyBonusTextItemFactory = buyBonusTextItemFactory;
        }

        /// <summary>
        /// Each call returns a fresh builder, so processors registered on one builder never carry
        /// over into another build.
        /// </summary>
        public BuyBonusPurchasePopupBuilder<TUiControl> Create<TUiControl>() where TUiControl : UiControl
        {
            return new BuyBonusPurchasePopupBuilder<TUiControl>(_uiControlFactory, _buyBonusBonusItemsFactory, _buyBonusTextItemFactory);
        }
    }
}
