/*
 * Centers the game scene once it has loaded, running the base hook first and then the shared
 * centering utility.
 */
using TelmeRia.Shared.Slot.EnvironmentComponents;
using Monosyne.Scene.V3;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Components
{
    internal class SlotCenteringComponent : SlotComponent
    {
        public override void OnGameSceneLoaded(ContainerNode scene)
        {
            base.OnGameSceneLoaded(scene);
            Shared.Utils.CenterScene(scene, MachineEnvironment.Game);
        }
    }
}
