/*
 * Wraps a flying item scene object and drives its state machine. The anim event can be awaited,
 * while the static and default events are fire-and-forget. The control also carries the grid
 * position and feature id, which the sticky icon controller sets and the progressive flow reads.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils.DebugService;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Slot.Scene;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot276.Progressive
{
    /// <summary>
    /// The resource path has a {0} placeholder. The sticky icon controller creates instances by
    /// passing the feature id as a string.
    /// </summary>
    [NotUniquePerMoment(5)]
    [DynamicSlotResource("slot/features/flying_item_{0}.object")]
    public class Slot276FlyingItemUiControl : UiControl, IMovableIcon
    {
        private ControlNode _node;
        
        /// <summary>
        /// For IMovableIcon, the control itself serves as the moved node.
        /// </summary>
        public AbstractNode Node => this;
        
        public Point CurrentPosition { get; set; }
        
        public int FeatureId { get; set; }

        public Slot276FlyingItemUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            
            // _node is set only here. AnimAsync, Static and Default therefore need
            // InitializeComponents to have run first.
            _node = (ControlNode) _sceneObject;
            
        }

        /// <summary>
        /// Returns the task of the posted anim event. The progressive controller awaits this task
        /// before starting the icon's flight.
        /// </summary>
        public Task AnimAsync(CancellationToken token)
        {       
            return _node.PostStateMachineEventAsync("anim", token);
        }

        public void Static()
        {
            _node.PostStateMachineEvent("static");
        }
        
        public void Default()
        {
            _node.PostStateMachineEvent("default");
        }
    }
}
