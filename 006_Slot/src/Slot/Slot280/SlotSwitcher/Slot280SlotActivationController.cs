/*
 * Drives one mode's reel engines and scene nodes, adding a second pair of animation state names to
 * the base controller's active and inactive states. Activation turns the engines on first and then
 * posts the active animation event to each scene node. Deactivation waits for the inactive
 * animation to finish before turning the engines off, so the reels stay active while the scene
 * animates out.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot280.SlotSwitcher
{

    internal class Slot280SlotActivationController : SlotActivationController
    {
        private readonly string AnimActiveState;

        private readonly string AnimInactiveState;


        public Slot280SlotActivationController(int mode, IReadOnlyList<ControlNode> slotObjects, IReadOnlyList<ReelEngine> reelEngines, string activeState, string inactiveState,
            string animActiveState, string animInactiveState)
            : base(mode, slotObjects, reelEngines, activeState, inactiveState)
        {
            AnimActiveState = animActiveState;
            AnimInactiveState = animInactiveState;
        }
        

        private Task ActivateStateAsync(bool isActive, CancellationToken token)
        {
            // Posts the chosen event to all nodes at once and waits for every node's task
            // together; the token goes both to each post and to the combined wait.
            return Task.WhenAll(SlotObjects.Select(x => x.PostStateMachineEventAsync(isActive ? AnimActiveState : AnimInactiveState, token)))
                .WithCancellation(token);
        }
        

        // ---- Interface impl

        public override Task ActivateAsync(CancellationToken token)
        {
            ReelEngines.ForEach(x => x.Active = true);

            return ActivateStateAsync(true, token);
        }

        public override async Task DeactivateAsync(CancellationToken token)
        {
            await ActivateStateAsync(false, token);

            ReelEngines.ForEach(x => x.Active = false);
        }

    }

}
