/*
 * A UI control loaded from the multiplier sound resource that drives its sound through the node's
 * state machine, with Play and Stop each posting a named event. The node is cast in OnInitialize,
 * so both methods need initialization first.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.WildMultiplier
{

    [SlotResource("slot/freeSpins/multiplier_sound.object")]
    public class Slot278WildMultiplierSoundControl : UiControl
    {
        private ControlNode _soundNode;

        public Slot278WildMultiplierSoundControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _soundNode = (ControlNode)_sceneObject;
        }

        public void Play()
        {
            _soundNode.PostStateMachineEvent("sound");
        }

        public void Stop()
        {
            _soundNode.PostStateMachineEvent("stop_sound");
        }
    }
}
