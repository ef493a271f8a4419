/*
 * Binds the end-of-free-spins popup shown after a win to its own scene, with all behaviour coming
 * from EndFreeSpinsPopupBase.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Base;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.EndWin
{
    [SlotResource("slot/popups/free_spins/end_win.object")]
    public class WinEndFreeSpinsPopup : EndFreeSpinsPopupBase
    {
        public WinEndFreeSpinsPopup(ContainerNode node)
            : base(node)
        {
        }
    }
}
