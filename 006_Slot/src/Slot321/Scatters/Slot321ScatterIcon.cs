/*
 * UI control for one scatter overlay, loaded from a scene resource, whose animation is driven by
 * posting state names to its scene state machine. The attribute allows up to 30 instances to exist
 * at a time.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot321.Scatters
{
    [SlotResource("slot/scatter/scene.object")]
    [NotUniquePerMoment(30)]
    public class Slot321ScatterIcon : UiControl
    {
        private ControlNode _controlNode;

        public Slot321ScatterIcon(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // The cast assumes the loaded scene object's root is a ControlNode; a different root
            // type throws here during initialization.
            _controlNode = (ControlNode) _sceneObject;
        }

        /// <summary>
        /// The returned task ends when the state machine finishes handling the event, or when the
        /// token is cancelled.
        /// </summary>
        public Task ToStateAsync(string state, CancellationToken token) => 
            _controlNode.PostStateMachineEventAsync(state, token).WithCancellation(token);
    }
}
