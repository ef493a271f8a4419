/*
 * Start-slot popup variant whose constructor sets the inherited _isPossibleClose flag to true.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.StartSlot.V3;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Popups.StartSlot.DynamicClose.Ui
{
    public class DynamicCloseStartSlotPopup : StartSlotPopup
    {
        public DynamicCloseStartSlotPopup(ContainerNode node) : base(node)
        {
            _isPossibleClose = true;
        }
    }
}
