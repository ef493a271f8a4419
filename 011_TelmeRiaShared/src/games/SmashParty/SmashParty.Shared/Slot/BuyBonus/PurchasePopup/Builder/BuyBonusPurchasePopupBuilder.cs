/*
 * Collects content processors through chained With calls and then builds a UI control of type
 * TUiControl. BuildAsync first lets every processor load its content concurrently. It then creates
 * and initializes the control, and finally lets each processor attach its content to it in
 * registration order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder.Processors;
using Slots.Common.Screen;
using Slots.Common.Utils;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder
{
    public class BuyBonusPurchasePopupBuilder<TUiControl> where TUiControl : UiControl
    {
        private readonly IUiControlFactory _uiControlFactory;
        private readonly IBuyBonusBonusItemsFactory _buyBonusBonusItemsFactory;
        private readonly IBuyBonusTextItemFactory _buyBonusTextItemFactory;
        
        /// <summary>
        /// Registration order is the order in which PostProcess attaches content. The list is never
        /// cleared, so a second BuildAsync runs every processor again.
        /// </summary>
        private readonly IList<IBuyBonusPurchasePopupProcessor<TUiControl>> _processors = new List<IBuyBonusPurchasePopupProcessor<TUiControl>>();
        
        public BuyBonusPurchasePopupBuilder(IUiControlFactory uiControlFactory, IBuyBonusBonusItemsFactory buyBonusBonusItemsFactory, IBuyBonusTextItemFactory buyBonusTextItemFactory)
        {
            _uiControlFactory = uiControlFactory;
            _buyBonusBonusItemsFactory = buyBonusBonusItemsFactory;
            _buyBonusTextItemFactory = buyBonusTextItemFactory;
        }

        public BuyBonusPurchasePopupBuilder<TUiControl> WithBonusItems(Action<TUiControl, ContainerNode> addAction)
        {
            var processor = new BuyBonusPurchasePopupBonusItemsProcessor<TUiControl>(addAction, _buyBonusBonusItemsFactory);
            _processors.Add(processor);
            return this;
        }

        public BuyBonusPurchasePopupBuilder<TUiControl> WithText(Action<TUiControl, ContainerNode> addAction)
        {
            var processor = new BuyBonusPurchasePopupTextProcessor<TUiControl>(addAction, _buyBonusTextItemFactory);
            _processors.Add(processor);
            return this;
        }
        
        public async Task<TUiControl> BuildAsync(CancellationToken token)
        {
            // All loading is awaited before the control exists, so a slow or failing load delays
            // or aborts creation. With no processors this completes at once and the control is
            // returned without added content.
            await Task.WhenAll(_processors.Select(t => t.ProcessAsync(token)));
            var control = await _uiControlFactory.CreateAndInitializeAsync<TUiControl>(token);
            _processors.ForEach(t => t.PostProcess(control));

            return control;
        }
    }
}
