/*
 * Binds the end-of-free-spins popup shown when nothing was won to its own scene, with all
 * behaviour coming from EndFreeSpinsPopupBase.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Base;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.EndNoWin
{
    [SlotResource("slot/popups/free_spins/end_no_win.object")]
    public class NoWinEndFreeSpinsPopup : EndFreeSpinsPopupBase
    {
        public NoWinEndFreeSpinsPopup(ContainerNode node)
            : base(node)
        {
        }
    }
}
