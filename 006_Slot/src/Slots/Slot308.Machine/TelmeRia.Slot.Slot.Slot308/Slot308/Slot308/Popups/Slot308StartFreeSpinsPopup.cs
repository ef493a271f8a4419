/*
 * Switches the start popup's description node into its silver or gold state. The node is found in
 * InitializeComponents, so both setters need initialization first.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.Start;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot308.Popups
{
    internal class Slot308StartFreeSpinsPopup : StartFreeSpinsPopup
    {
        private ControlNode _description;

        public Slot308StartFreeSpinsPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _description = _sceneObject.FindById<ControlNode>("description");
        }

        public void SetSilverMode()
        {
            _description.PostStateMachineEvent("super_freespins_silver");
        }

        public void SetGoldMode()
        {
            _description.PostStateMachineEvent("super_freespins_gold");
        }
    }
}
