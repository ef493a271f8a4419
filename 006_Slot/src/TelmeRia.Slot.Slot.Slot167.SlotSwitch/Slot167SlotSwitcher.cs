/*
 * Builds the activation controllers that switch among 21 slots. Slot 0 is the main slot and keeps
 * the state "default" whether active or not, while slots 1 to 20 use "show" when active and
 * "default" otherwise. Each controller pairs the scene node with id slot_i and reel engine i.
 */
namespace TelmeRia.Slot.Slot.Slot167.SlotSwitch {
    using TelmeRia.Core;
    using TelmeRia.Slot.MultiEngine;
    using TelmeRia.Slot.MultiEngine.SlotSwitch;

    using Monosyne.Scene.V3;

    using Slots.Common.Utils;

    internal class Slot167SlotSwitcher : MultiModeSlotSwitcherBase
    {
        private readonly MultiReelEngines _reelEngines;
        private readonly ContainerNode _scene;


        public Slot167SlotSwitcher(ContainerNode scene, MultiReelEngines reelEngines)
        {
            _scene = scene;
            _reelEngines = reelEngines;
        }

        public override void Initialize()
        {
            var mainSlot = new SlotActivationController(
                0,
                _scene.FindById<ControlNode>($"slot_{0}").GetArray(),
                _reelEngines.ReelEngines[0].GetArray(),
                activeState: "default",
                inactiveState: "default");
            ActivationControllers.Add(mainSlot);

            // Requires scene nodes slot_1 to slot_20 and at least 21 reel engines; the controller
            // index, node id and engine index always match.
            for (var i = 1; i < 21; ++i) {
                var controlId = $"slot_{i}";
                var controlNode = _scene.FindById<ControlNode>(controlId);
                ActivationControllers.Add(new SlotActivationController(
                    i,
                    controlNode.GetArray(),
                    _reelEngines.ReelEngines[i].GetArray(),
                    activeState: "show",
                    inactiveState: "default"));
            }
        }
    }
}
