/*
 * Start free-spins popup that shows a count by posting the number as text to the "numerals" node's
 * state machine; for example, 12 posts "12".
 */
using System;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Start;

namespace TelmeRia.Slot.Slot.Slot348.FreeSpins.Popups
{
    public class Slot348StartFreeSpinsPopup : StartFreeSpinsPopup
    {
        private Lazy<ControlNode> _numerals;

        public Slot348StartFreeSpinsPopup(ContainerNode node)
            : base(node)
        {
            // The node lookup is deferred to the first ShowFreeSpinsNumber call.
            _numerals = new Lazy<ControlNode>(() => _sceneObject.FindById<ControlNode>("numerals"));
        }

        public void ShowFreeSpinsNumber(int number)
        {
            _numerals.Value.PostStateMachineEvent(number.ToString());
        }
    }
}
