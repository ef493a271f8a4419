/*
 * Scene control for the scatter highlight animation, loaded from the attributed slot resource;
 * ShowAsync posts the "show" event to its scene state machine and returns that call's task.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot320.BonusReel.Higlight
{
    [NotUniquePerMoment(4)]
    [SlotResource("slot/scatter_anim/scene.object")]
    public class Slot320ScatterHighlightControl : UiControl
    {
        public Slot320ScatterHighlightControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public Task ShowAsync(CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync("show", token);
        }
    }
}
