/*
 * Adds a page node to the end-of-free-spins popup whose state machine is switched to one
 * free-spins type by posting an event built from a number.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.End;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.Popup
{
    public class Slot310EndFreeSpinsPopup : EndFreeSpinsPopup
    {
        private AbstractNode _fsTypes;

        public Slot310EndFreeSpinsPopup(ContainerNode node) : base(node) {}

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // The page node is only assigned here after base initialization, so UpdateState
            // depends on initialization having run first.
            _fsTypes = _sceneObject.FindById("page_fs");
        }

        public void UpdateState(int fsType)
        {
            // For fsType 3 the event posted is "fs_3".
            _fsTypes.PostStateMachineEvent($"fs_{fsType}");
        }
    }
}
