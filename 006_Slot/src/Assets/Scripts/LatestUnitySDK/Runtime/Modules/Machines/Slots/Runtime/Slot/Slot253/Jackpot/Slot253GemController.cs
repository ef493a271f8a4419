/*
 * Lights gems in the slot scene by reel index, using nodes that match the pattern "gem_{0}". The
 * lookup runs lazily on the first call, so the slot scene must exist by then.
 */
namespace TelmeRia.Slot.Slot.Slot253.Jackpot
{
    using System;
    using System.Collections.Generic;
    using TelmeRia.Slot.Scene;
    using Monosyne.Scene.V3;
    using Monosyne.Ext;

    public class Slot253GemController : IGemController
    {
        private readonly Lazy<List<ControlNode>> _gems;

        public Slot253GemController(ISlotSceneProvider? slotSceneProvider)
        {
            _gems = new Lazy<List<ControlNode>>(
                () => slotSceneProvider.SlotScene.FindAllByPattern<ControlNode>("gem_{0}"));
        }

        public void ShowLight(int reel)
        {
            // The reel number indexes the list in the order FindAllByPattern returned it, and an
            // index past the end throws.
            _gems.Value[reel].PostStateMachineEvent("anim");
        }

        public void HideLight(int reel)
        {
            _gems.Value[reel].PostStateMachineEvent("default");
        }

        public void DisableLights()
        {
            foreach (var gem in _gems.Value)
            {
                gem.PostStateMachineEvent("default");
            }
        }
    }
}
