/*
 * Movable wild icon control for walking icons. It holds its scene object as a control node and
 * exposes Anim, Anticipation and Default, each of which posts the event of that name to the node's
 * state machine. Its position is handled from outside through CurrentPosition and Node.
 */
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Serializers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot261.WalkingIcons
{
    [NotUniquePerMoment(20)]
    [SlotResource("slot/icon/walking_wild/scene.object")]
    public class Slot261WildIconUiControl : UiControl, IMovableIcon
    {
        private ControlNode _node;
        public AbstractNode Node => this;
        public Point CurrentPosition { get; set; }

        public Slot261WildIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

           // The node is set only here, so InitializeComponents must run before any of the three
           // event methods.
           _node = (ControlNode)_sceneObject;
        }

        public void Anim()
        {
            _node.PostStateMachineEvent("anim");
        }
        
        public void Anticipation()
        {
            _node.PostStateMachineEvent("anticipation");
        }

        public void Default()
        {
            _node.PostStateMachineEvent("default");
        }
    }
}
