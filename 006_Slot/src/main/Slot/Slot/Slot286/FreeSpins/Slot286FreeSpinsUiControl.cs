/*
 * Overlay control for an extra-spins icon. It is loaded from a resource path template with one
 * argument, placed on the reels, and animated by a state event named after the icon.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot286.FreeSpins
{
    [DynamicSlotResource("slot/stickyicons/icon_{0}.object")]
    public class Slot286FreeSpinsUiControl : UiControl
    {
        public Slot286FreeSpinsUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public AbstractNode Node => this;

        public void SetPosition(Vector2D position)
        {
            Node.TransformModel.Position = position;
        }

        /// <summary>
        /// The event name embeds the icon; for example, 19 posts "anim_19".
        /// </summary>
        public Task AnimAsync(int icon, CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync($"anim_{icon}", token);
        }
    }
}
