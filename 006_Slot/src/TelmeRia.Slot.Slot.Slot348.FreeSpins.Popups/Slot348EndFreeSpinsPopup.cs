/*
 * Sets the free-spins count display on the end-of-free-spins popup by posting a state-machine
 * event to the popup's "Num_spins" control, which is looked up on first use.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.EndWin;
using TelmeRia.Slot.Actions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot348.FreeSpins.Popups
{
    public class Slot348EndFreeSpinsPopup : WinEndFreeSpinsPopup
    {
        private readonly Lazy<ControlNode> _numSpins;

        public Slot348EndFreeSpinsPopup(ContainerNode node)
            : base(node)
        {
            _numSpins = new Lazy<ControlNode>(()=>_sceneObject.FindById<ControlNode>("Num_spins"));
        }

        /// <summary>
        /// A count of 8 posts "win_1", 25 posts "win_2", and any other count, including 0 or
        /// negatives, posts "win_0".
        /// </summary>
        public void SetFreeSpinsCount(int count)
        {
            string event_name = "win_0";
            switch(count)
            {
                case 8 : event_name = "win_1"; break;
                case 25 : event_name = "win_2"; break;
            }

            _numSpins.Value.PostStateMachineEvent(event_name);
        }
    }
}
