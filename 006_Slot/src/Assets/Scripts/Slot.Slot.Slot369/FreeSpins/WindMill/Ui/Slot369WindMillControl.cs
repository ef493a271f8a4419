/*
 * Drives one windmill icon scene object through its "default", "win" and "show" state machine
 * events and builds its move animation. The root node is set only in OnInitialize, so Default, Win
 * and Show need initialization first. If the scene object is not a ControlNode, the cast leaves
 * the root node null.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Monosyne.Scene.V3.Iso.Node;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.WindMill.Ui
{
    [NotUniquePerMoment(15)]
    [DynamicSlotResource("game369/slot/windmill_icon/scene.object")]
    public class Slot369WindMillControl : UiControl
    {
        private ControlNode _rootNode;
        
        public Slot369WindMillControl(AbstractNode rootNode) : base(rootNode) {
        }

        /// <summary>
        /// Runs the move alongside a delay of the same duration, so the combined action lasts at
        /// least animDuration even if the move is shorter.
        /// </summary>
        public AbstractIntervalAction GetMoveAction(AbstractNode moveTarget, int animDuration) {
            var moveAction = _sceneObject.GetMoveAction(moveTarget, animDuration);
            var delayAction = new DelayAction(animDuration);
            return new ParallelInterval(moveAction, delayAction);
        }
        
        protected override void OnInitialize() {
            base.OnInitialize();
            _rootNode = _sceneObject as ControlNode;
        }

        public void Default() {
            _rootNode.PostStateMachineEvent("default");
        }

        public void Win() {
            _rootNode.PostStateMachineEvent("win");
        }

        public Task Show(CancellationToken token) {
            return _rootNode.PostStateMachineEventAsync("show", token);
        }
    }
}
