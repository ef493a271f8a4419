/*
 * Super free spins start popup bound to its scene resource. Configure writes the spin count and
 * the coin count into the popup. The rounds block is shown and filled only when the rounds count
 * is positive.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Base;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.SuperFreeSpins
{
    [SlotResource("slot/popups/free_spins/superStart.object")]
    public class Slot379SuperFreeSpinsStartPopup : TriggerFreeSpinsPopupBase
    {
        private const string SpinsCount = "spin_count_text";
        private const string CoinsCount = "coins_count_text";
        private const string RoundsCount = "rounds_count_text";
        private const string RoundsContainer = "rounds_container";
        private const string RoundsShowState = "show_rounds";

        public Slot379SuperFreeSpinsStartPopup(ContainerNode node) : base(node)
        {
        }

        public void Configure(int spins, int coins, int rounds = 0)
        {
            _sceneObject.FindById<TextRendererNode>(SpinsCount).TextRenderer.Text = spins.ToString();
            _sceneObject.FindById<TextRendererNode>(CoinsCount).TextRenderer.Text = coins.ToString();
            // With rounds at 0 (the default) or below, no show event is posted and the rounds text
            // is left unchanged.
            if(rounds > 0)
            {
                _sceneObject.FindById<ControlNode>(RoundsContainer).PostStateMachineEvent(RoundsShowState);
                _sceneObject.FindById<TextRendererNode>(RoundsCount).TextRenderer.Text = rounds.ToString();
            }
        }
    }
}
