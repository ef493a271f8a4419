/*
 * Binds one jackpot item to its panel view: after Subscribe, each WinAmountChanged from the item
 * rewrites the text node with the comma-separated amount, and Unsubscribe detaches that handler.
 * Wins play through the view's state machine by posting the "win" event, either as an interval
 * action or as an awaitable task.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Panel
{
    using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
    using Monosyne.Ext;
    using Monosyne.Actions.Interval;
    using Monosyne.Scene.V3;

    /// <summary>A jackpot of the slot's jackpot panel: shows its win amount and plays its idle and win states.</summary>
    public class DefaultJackpotPanelItem : IJackpotItemListener
    {
        private readonly ControlNode _view;
        private readonly AbstractTextRendererNode _text;
        private readonly IJackpotItem _item;

        public DefaultJackpotPanelItem(IJackpotItem item, ControlNode view, AbstractTextRendererNode text)
        {
            _item = item;
            _view = view;
            _text = text;
        }

        public int JackpotId => _item.Id;

        public void Subscribe()
        {
            _item.WinAmountChanged += OnWinAmountChanged;
            // Writes the current amount at once, because the event fires only when a recalculation
            // changes the value; without this the text stays stale until the next change.
            UpdateWinAmount(_item.WinAmount);
        }

        public void Unsubscribe()
        {
            // Call this before dropping the panel item, or the jackpot item keeps the handler and
            // goes on writing to this text node.
            _item.WinAmountChanged -= OnWinAmountChanged;
        }

        public AbstractIntervalAction GetWinAction()
        {
            return _view.PostStateMachineEventAndWait("win");
        }

        /// <summary>Plays the jackpot's win state to its end.</summary>
        public System.Threading.Tasks.Task ShowWinAsync(System.Threading.CancellationToken token)
        {
            return _view.PostStateMachineEventAsync("win", token);
        }

        private void OnWinAmountChanged(long winAmount)
        {
            UpdateWinAmount(winAmount);
        }

        private void UpdateWinAmount(long winAmount)
        {
            _text.TextRenderer.Text = winAmount.ToCommaSeparatedString();
        }
    }
}
