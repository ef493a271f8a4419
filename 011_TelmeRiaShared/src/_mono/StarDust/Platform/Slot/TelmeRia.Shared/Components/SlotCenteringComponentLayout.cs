/*
 * Replaces the inherited centering with layout-based centering and does not call the base hook.
 */
using Monosyne.Scene.V3;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Components
{
    internal class SlotCenteringComponentLayout : SlotCenteringComponent
    {
        public override void OnGameSceneLoaded(ContainerNode scene)
        {
            scene.CenterLayoutScene(scene.Game);
        }
    }
}
