/*
 * Loads the bonus-item content in ProcessAsync. In PostProcess it passes the loaded node, together
 * with the finished control, to the supplied add action.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Screen;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder.Processors
{
public class BuyBonusPurchasePopupBonusItemsProcessor<TUiControl> : IBuyBonusPurchasePopupProcessor<TUiControl>
        where TUiControl : UiControl
    {
        private readonly Action<TUiControl, ContainerNode> _addAction;
        private readonly IBuyBonusBonusItemsFactory _bonusContentFactory;
        
        /// <summary>
        /// Only ProcessAsync sets this. PostProcess reads its Node, so ProcessAsync must have
        /// completed first or this is still null.
        /// </summary>
        private IBuyBonusContentItemHolder _contentItemHolder;

        public BuyBonusPurchasePopupBonusItemsProcessor(Action<TUiControl, ContainerNode> addAction, IBuyBonusBonusItemsFactory bonusContentFactory)
        {
            _addAction = addAction;
            _bonusContentFactory = bonusContentFactory;
        }

        public async Task ProcessAsync(CancellationToken token)
        {
            _contentItemHolder = await _bonusContentFactory.CreateBonusItemsAsync(token);
        }

        public void PostProcess(TUiControl control)
        {
            _addAction(control, _contentItemHolder.Node);
        }
    }
}
