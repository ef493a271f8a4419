/*
 * Shared base for the lightning effect controls. It keeps the root node as a ControlNode, exposes
 * the control as a node for parenting, and changes its look by posting state-machine events.
 */
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Screen;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using static Monosyne.Ext.CommonNodeExtensions;

namespace TelmeRia.Slot.Slot.Slot355.Features.Progression
{
    public abstract class Slot355LightningControlBase : UiControl
    {
        protected readonly ControlNode RootControlNode;

        public Slot355LightningControlBase(AbstractNode rootNode) : base(rootNode)
        {
            // The cast throws InvalidCastException when the root is not a ControlNode.
            RootControlNode = (ControlNode)rootNode;
        }

        public AbstractNode Node => this;

        public void SetPosition(Vector2D position)
        {
            TransformModel.Position = position;
        }

        /// <summary>
        /// Posts without waiting; SetStateAsync is the form that returns a task and takes a token.
        /// </summary>
        public void SetState(string eventName)
        {
            RootControlNode.PostStateMachineEvent(eventName);
        }

        public Task SetStateAsync(string eventName, CancellationToken token)
        {
            return RootControlNode.PostStateMachineEventAsync(eventName, token).WithCancellation(token);
        }
    }
}
