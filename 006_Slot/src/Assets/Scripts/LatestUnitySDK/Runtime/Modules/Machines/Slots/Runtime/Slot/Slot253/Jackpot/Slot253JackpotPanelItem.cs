/*
 * Binds one jackpot item to its panel view. The text shows the item's win amount with comma
 * separators, and the view is driven by the state events "idle", "win" and "default". Subscribe
 * and Unsubscribe must be paired, or the item keeps calling this object.
 */
namespace TelmeRia.Slot.Slot.Slot253.Jackpot
{
    using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
    using Monosyne.Ext;
    using Monosyne.Actions.Interval;
    using Monosyne.Scene.V3;

    public class Slot253JackpotPanelItem : IJackpotItemListener
    {
        private readonly ControlNode? _view;
        private readonly AbstractTextRendererNode? _text;
        private readonly IJackpotItem _item;
        public int JackpotId => _item.Id;

        public Slot253JackpotPanelItem(IJackpotItem item, ControlNode? view, AbstractTextRendererNode? text)
        {
            _item      = item;
            _view      = view;
            _text      = text;
        }

        public void Subscribe()
        {
            _item.WinAmountChanged += OnWinAmountChanged;
            // Writes the amount right away so the text is correct before the first change arrives.
            UpdateWinAmount(_item.WinAmount);
        }

        public void OnWinAmountChanged(long winAmount)
        {
            // The passed value is ignored, and the amount is read again from the item.
            UpdateWinAmount(_item.WinAmount);
        }

        public void UpdateWinAmount(long winAmount)
        {
            _text.TextRenderer.Text = winAmount.ToCommaSeparatedString();
        }

        public void StartIdleAnimation()
        {
            _view.PostStateMachineEvent("idle");
        }

        public AbstractIntervalAction GetWinAction()
        {
            // Returns an action that waits for the win state; it only plays once the caller runs
            // it.
            return _view.PostStateMachineEventAndWait("win");
        }

        public void StopAnimation()
        {
            _view.PostStateMachineEvent("default");
        }

        public void Unsubscribe()
        {
            _item.WinAmountChanged -= OnWinAmountChanged;
        }
    }
}
