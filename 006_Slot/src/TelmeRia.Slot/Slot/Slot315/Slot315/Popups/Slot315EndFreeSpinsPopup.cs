/*
 * End-of-free-spins popup that switches to the "win_super" custom state when the free spins mode
 * is 1; any other mode keeps the base popup's state.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.End;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot315.Popups
{
    internal class Slot315EndFreeSpinsPopup : EndFreeSpinsPopup
    {
        public Slot315EndFreeSpinsPopup(ContainerNode node)
            : base(node)
        {
        }

        public void SetFreeSpinsMode(int mode)
        {
            if (mode == 1)
            {
                ShowCustomState("win_super");
            }
        }
    }
}
