using Monosyne.Scene.V3;
using ReelsEngine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The slot's icon model as a service, read from the machine environment.</summary>
    public class IconModelDecoratorComponent : SlotComponent, IIconModel
    {
        public AbstractNode Icon(int iconId, bool animated = false, int reelIndex = 0) => MachineEnvironment.IconModel.Icon(iconId, animated, reelIndex);
        public SoundPlayerNode GetIconSound(int iconId) => MachineEnvironment.IconModel.GetIconSound(iconId);
    }
}
