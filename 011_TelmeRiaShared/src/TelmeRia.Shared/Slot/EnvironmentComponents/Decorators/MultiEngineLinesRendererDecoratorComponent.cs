using System.Collections.Generic;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The lines render objects of a multi engine slot (one per engine) as a service.</summary>
    public class MultiEngineLinesRendererDecoratorComponent : SlotComponent, IMultiEngineReelsLinesObject
    {
        public IList<IReelsLinesObject> MultiLinesRenderObjects => ((MultiEngineMachineEnvironment)MachineEnvironment).MultiLinesRenderObjects;
    }
}
