/*
 * Drives the on-screen free-spin counter. Showing it writes the count into the text node and then
 * posts a "win" state-machine event, whose task the caller can await. Hiding it posts a "hide"
 * event without waiting.
 */
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot221
{
    public class Slot221BonusFreeSpinCounterController
    {
        private readonly ControlNode _counterNode;
        private readonly AbstractTextRendererNode _counterText;

        public Slot221BonusFreeSpinCounterController(
            ControlNode counterNode,
            AbstractTextRendererNode counterText
        )
        {
            _counterNode = counterNode;
            _counterText = counterText;
        }

        public Task ShowFreeSpinsAsync(int freeSpinsCount)
        {
            // The text is set before the event is posted, so the "win" state already displays the
            // new number.
            _counterText.TextRenderer.Text = freeSpinsCount.ToString();

            return _counterNode.PostStateMachineEventAsync("win");
        }

        public void Hide()
        {
            _counterNode.PostStateMachineEvent("hide");
        }
    }
}
