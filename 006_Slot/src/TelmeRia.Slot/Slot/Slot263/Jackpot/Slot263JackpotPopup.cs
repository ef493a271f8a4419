/*
 * Jackpot win popup loaded from its scene resource. SetWin writes the formatted win amount and
 * posts a jackpot-specific state machine event, so the scene can show the matching jackpot.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using TelmeRia.Slot.Slot.Slot263.Wheel;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot263.Jackpot
{
    [SlotResource("slot/popups/jackpot/scene.object")]
    internal class Slot263JackpotPopup : PopupV3Layout<Unit>
    {
        private AbstractTextRendererNode _totalWinText;

        public Slot263JackpotPopup(ContainerNode node) : base(node)
        {
        }
        
        public void SetWin(int jackpotId, double winAmount)
        {
            _totalWinText.TextRenderer.Text = winAmount.ToCommaSeparatedString();
            // Event name carries the id, e.g. jackpot_1 for id 1.
            _sceneObject.PostStateMachineEvent($"jackpot_{jackpotId}");
        }
    }
}
