/*
 * Reuses the Slot221 nudging logic in a multi-engine machine. Initialize builds a
 * Slot221NudgingController from the first reel engine, the container node found by the
 * AnimIconsHolder id, and the UI control factory.
 */
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot221;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot320.Nudge
{
    public class Slot320NudgingComponent : Slot221NudgingComponent
    {
        public Slot320NudgingComponent(string animIconsHolder) : base(animIconsHolder)
        {
            AnimIconsHolder = animIconsHolder;
        }

        public override void Initialize()
        {
            // The cast throws if the environment is not a MultiEngineMachineEnvironment.
            var machineEnvironment = (MultiEngineMachineEnvironment)MachineEnvironment;
            var iconHolder = MachineEnvironment.SlotScene.FindById<ContainerNode>(AnimIconsHolder);
            // Only the engine at index 0 is given to the nudging controller.
            _nudgingController = new Slot221NudgingController(machineEnvironment.MultiReelEngines.ReelEngines[0], iconHolder, MachineEnvironment.SlotUiControlFactory);
        }
    }
}
