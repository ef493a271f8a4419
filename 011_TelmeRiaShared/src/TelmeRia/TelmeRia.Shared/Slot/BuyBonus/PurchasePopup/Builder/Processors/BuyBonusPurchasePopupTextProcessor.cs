using System;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Screen;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder.Processors
{
    /// <summary>
    /// Makes the text item of the buy bonus purchase popup (before the popup is made) and hands its node to the popup
    /// through the add action (after).
    /// </summary>
    public class BuyBonusPurchasePopupTextProcessor<TUiControl> : IBuyBonusPurchasePopupProcessor<TUiControl>
        where TUiControl : UiControl
    {
        private readonly Action<TUiControl, ContainerNode> _addAction;
        private readonly IBuyBonusTextItemFactory _textItemFactory;

        private IBuyBonusContentItemHolder _textItemHolder;

        public BuyBonusPurchasePopupTextProcessor(Action<TUiControl, ContainerNode> addAction, IBuyBonusTextItemFactory textItemFactory)
        {
            _addAction = addAction;
            _textItemFactory = textItemFactory;
        }

        public async Task ProcessAsync(CancellationToken token)
        {
            _textItemHolder = await _textItemFactory.CreateTextItemAsync(token);
        }

        public void PostProcess(TUiControl control)
        {
            _addAction(control, _textItemHolder.Node);
        }
    }
}
