using ReelsEngine.ReelsSceneObjects;
using System.Collections.ObjectModel;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The icons render objects of a multi engine slot (one per engine, static and animated) as a service.</summary>
    public class MultiEngineIconRenderObjectDecoratorComponent : SlotComponent, IMultiEngineIconRenderObjects
    {
        public ReadOnlyCollection<IReelsIconsObject> IconRenderObjects => ((MultiEngineMachineEnvironment)MachineEnvironment).MultiIconRenderObjects;
        public ReadOnlyCollection<IReelsIconsObject> AnimIconRenderObjects => ((MultiEngineMachineEnvironment)MachineEnvironment).MultiAnimIconRenderObjects;
    }
}
