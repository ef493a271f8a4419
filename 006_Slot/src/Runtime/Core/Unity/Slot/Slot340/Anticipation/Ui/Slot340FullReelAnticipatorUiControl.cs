/*
 * Shows and hides a full-reel anticipation visual by posting state machine events to its scene
 * node: "show" to start and "default" to end.
 */
using TelmeRia.Shared.Slot.Anticipation;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot340.Anticipation.Ui
{
    [DynamicSlotResource("slot/anticipators/scatter/{scene}.object")]
    [NotUniquePerMoment(5)]
    internal class Slot340FullReelAnticipatorUiControl : UiControl, IReelAnticipator
    {
        private ControlNode _sceneNode;

        public Slot340FullReelAnticipatorUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // The explicit cast throws if the scene object is not a ControlNode; StartAnticipation
            // and EndAnticipation need this to have run first.
            _sceneNode = (ControlNode)_sceneObject;
        }

        public void StartAnticipation()
        {
            _sceneNode.PostStateMachineEvent("show");
        }

        public void EndAnticipation()
        {
            _sceneNode.PostStateMachineEvent("default");
        }
    }
}
