/*
 * Jackpot win popup loaded from the scene resource named in the attribute. It picks its show state
 * from the jackpot id and sets the state of a separate multiplier node.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot256.Jackpot
{
    [SlotResource("slot/popups/jackpot/scene.object")]
    public class Slot256JackpotPopup : JackpotPopupWithMultiplierV3
    {
        private ControlNode _multiplierNode;

        public Slot256JackpotPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _multiplierNode = _sceneNode.FindById<ControlNode>("multiplier");
        }

        protected override string GetShowState()
        {
            // For example, JackpotId 2 gives the show state "win_2".
            return $"win_{JackpotId}";
        }

        public override void Show()
        {
            base.Show();
            // Relies on InitializeComponents having already found the multiplier node. A
            // multiplier of 3 posts the event "x3".
            _multiplierNode.PostStateMachineEvent($"x{JackpotMultiplier}");
        }
    }
}
