using Monosyne.Scene.V3;
using System.Collections.Generic;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The slot's lines render object as a service, read from the machine environment.</summary>
    public class LineRendererDecoratorComponent : SlotComponent, IReelsLinesObject
    {
        public ContainerNode Node => MachineEnvironment.LineRenderObject.Node;
        public List<ColoringLine> DrawableLines => MachineEnvironment.LineRenderObject.DrawableLines;
    }
}
