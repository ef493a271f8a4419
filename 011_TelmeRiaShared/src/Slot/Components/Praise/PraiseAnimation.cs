/*
 * Plays the praise scene object once: it sends the "on" state-machine event, waits for it to
 * finish, then sends "off".
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Components.Praise
{
    [SlotResource("slot/popups/praise/scene.object")]
    public class PraiseAnimation : UiControl
    {
        public PraiseAnimation(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        public async Task PlayAsync()
        {
            // With CancellationToken.None, nothing can end this wait early.
            await _sceneObject.PostStateMachineEventAsync("on", CancellationToken.None);
            _sceneObject.PostStateMachineEvent("off");
        }
    }
}
