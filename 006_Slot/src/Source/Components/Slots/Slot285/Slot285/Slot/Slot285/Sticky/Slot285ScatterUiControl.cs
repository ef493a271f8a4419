/*
 * Wraps one sticky icon scene object and switches it by posting state machine events. It posts
 * icon_N for a static icon, anim_N for an animated one and default to hide it.
 */
namespace TelmeRia.Slot.Slot.Slot285.Sticky
{
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Scene.Resources.Slot;
    using Slots.Common.Screen;

    [NotUniquePerMoment(30)]
    [SlotResource("slot/stickyicons/scene.object")]
    public class Slot285ScatterUiControl : UiControl
    {
        public Slot285ScatterUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public Task StaticAsync(int id, CancellationToken token)
        {
            return this._sceneObject.PostStateMachineEventAsync($"icon_{id}", token);
        }

        public Task AnimAsync(int id, CancellationToken token)
        {
            return this._sceneObject.PostStateMachineEventAsync($"anim_{id}", token);
        }

        /// <summary>
        /// Hiding only returns the state machine to default; the control stays in place, so it can
        /// be shown again later.
        /// </summary>
        public Task HideAsync(CancellationToken token)
        {
            return this._sceneObject.PostStateMachineEventAsync("default", token);
        }
    }
}
