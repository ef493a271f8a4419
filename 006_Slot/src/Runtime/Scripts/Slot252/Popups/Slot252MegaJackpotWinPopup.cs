/*
 * Mega jackpot variant of the jackpot popup that stays up for four seconds. Init posts the given
 * state to the background node's state machine and writes the amount as a comma-separated string.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using System;

namespace TelmeRia.Slot.Slot.Slot252.Popups
{
    [SlotResource(@"slot/popups/jackpot/scene.object")]
    internal class Slot252MegaJackpotWinPopup : Slot252JackpotWinPopup
    {
        protected override TimeSpan AutoCloseTime => TimeSpan.FromMilliseconds(4_000.0);

        public Slot252MegaJackpotWinPopup(ContainerNode node)
            : base(node)
        {
        }

        public override void Init(long totalWin, string state)
        {
            _popupBg.PostStateMachineEvent(state);
            _totalWin.TextRenderer.Text = totalWin.ToCommaSeparatedString();
        }
    }
}
