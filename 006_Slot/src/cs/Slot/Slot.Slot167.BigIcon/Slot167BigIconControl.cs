/*
 * A UI control for one big icon whose play animation is selected by number. SetPlayAnimationNumber
 * stores the number, and PlayAsync and PlayDuration both use the state name built from it.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Components.BigIcon.Control;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot167.BigIcon
{
    [DynamicSlotResource("slot/icons/icon_{0}/{1}_{2}.object")]
    public class Slot167BigIconControl : UiControl, IBigIconUiControl
    {
        private int _playNumber;

        public AbstractNode Node => this;

        public Slot167BigIconControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// For play number 2 this posts "play2". Before SetPlayAnimationNumber runs, the number is
        /// 0, which gives "play0".
        /// </summary>
        public Task PlayAsync(CancellationToken token)
            => _sceneObject
                .PostStateMachineEventAsync($"play{_playNumber}", token)
                .WithCancellation(token);

        /// <summary>
        /// Reads the duration from the first child node's state machine action of the same name,
        /// truncated to whole milliseconds. First throws if the node has no children.
        /// </summary>
        public int PlayDuration()
            => (int)Node.Children
                .First()
                .GetStateMachineAction($"play{_playNumber}")
                .DurationInMilliseconds;

        public void SetPlayAnimationNumber(int play)
            => _playNumber = play;
    }
}
