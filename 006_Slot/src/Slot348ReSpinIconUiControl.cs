/*
 * Scene control for non-cash re-spin icons. It finds the object's first ControlNode and sends
 * state-machine events to it for idle and win animations, like the cash control but without a
 * price.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot348.ReSpins.StickyIcons
{
    /// <summary>
    /// Up to 15 instances may exist at once.
    /// </summary>
    [NotUniquePerMoment(15)]
    [DynamicSlotResource("slot/re_spins/{mini}.object")]
    internal class Slot348ReSpinIconUiControl : UiControl, ISlot348ReSpinIcon
    {
        private ControlNode             _node;

        public AbstractNode Node => this;
        public int IconId { get; set; }
        public Slot348ReSpinIconTypes IconType { get; set; }

        public Slot348ReSpinIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // Takes the first ControlNode, which then receives every state event, so IdleState and
            // WinAnimationAsync depend on this having run.
            _node = _sceneObject.FindByType<ControlNode>().First();
        }

        public void IdleState()
        {
            _node.PostStateMachineEvent("idle");
        }

        /// <summary>
        /// Returns the task for the anim event, wrapped with WithCancellation on the same token.
        /// </summary>
        public Task WinAnimationAsync(CancellationToken token)
        {
            var task = _node.PostStateMachineEventAsync("anim", token);
            return task.WithCancellation(token);
        }
    }
}
