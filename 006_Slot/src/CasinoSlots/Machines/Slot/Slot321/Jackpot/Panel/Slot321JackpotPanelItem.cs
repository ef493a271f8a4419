/*
 * Shows one jackpot's current win amount in a panel node and switches the node between win and
 * default animation states. The text is set at construction and again on subscribe, then kept
 * current through the jackpot's change event until Unsubscribe removes the handler.
 */
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils;

namespace TelmeRia.Slot.Slot.Slot321.Jackpot.Panel
{
    public class Slot321JackpotPanelItem : IJackpotItemListener
    {
        public readonly int JackpotId;
        private readonly IJackpotItem _item;
        private readonly ContainerNode _node;

        public Slot321JackpotPanelItem(IJackpotItem item, ContainerNode node)
        {
            JackpotId = item.Id;
            _item = item;
            _node = node;
            UpdateWinAmount(_item.WinAmount);
        }

        public void Subscribe()
        {
            _item.WinAmountChanged += OnWinAmountChanged;
            // The text is refreshed on subscribe, so a change between construction and
            // subscription is still shown.
            UpdateWinAmount(_item.WinAmount);
        }

        public void Unsubscribe()
        {
            _item.WinAmountChanged -= OnWinAmountChanged;
        }

        public void ShowWin()
        {
            _node.PostStateMachineEvent("anim");
        }

        public void ShowDefault()
        {
            _node.PostStateMachineEvent("default");
        }

        /// <summary>
        /// The handler ignores its argument and rereads the jackpot's own win amount.
        /// </summary>
        private void OnWinAmountChanged(long winAmount)
        {
            UpdateWinAmount(_item.WinAmount);
        }

        private void UpdateWinAmount(long winAmount)
        {
            // The text node is looked up again on every update rather than cached.
            _node.FindById<BitmapTextNode>("jp_txt").TextRenderer.Text = winAmount.ToCommaSeparatedString();
        }
    }
}
