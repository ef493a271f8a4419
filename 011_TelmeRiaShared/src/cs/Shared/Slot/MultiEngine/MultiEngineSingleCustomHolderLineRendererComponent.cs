/*
 * Puts one shared lines scene object into a named container of the slot scene and registers it for
 * every engine. After the base component runs, the container is found by a breadth-first search by
 * name and the environment's LineRenderObject is added to it. MultiLinesRenderObjects is then
 * filled with that one object once per engine.
 */
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.MultiEngine
{
    internal class MultiEngineSingleCustomHolderLineRendererComponent : LineRendererComponent
    {
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly string _lineHolderName;

        public MultiEngineSingleCustomHolderLineRendererComponent(ISlotSceneProvider slotSceneProvider, string lineHolderName)
        {
            _slotSceneProvider = slotSceneProvider;
            _lineHolderName = lineHolderName;
        }

        public override void ProcessEnvironment()
        {
            // Base processing runs first because the code below reads
            // environment.LineRenderObject.
            base.ProcessEnvironment();

            var container = _slotSceneProvider.SlotScene.BfSearch<ContainerNode>(_lineHolderName);

            var environment = (MultiEngineMachineEnvironment) MachineEnvironment;

            var linesObject = (LinesSceneObject) environment.LineRenderObject;

            container.AddChild(linesObject);

            var linesRenderObjects = new System.Collections.Generic.List<IReelsLinesObject>();
            // With three engines the list holds the same object three times, so each engine index
            // draws lines through it.
            for (var i = 0; i < environment.EnginesCount; i++)
            {
                linesRenderObjects.Add(linesObject);
            }

            environment.MultiLinesRenderObjects = new System.Collections.ObjectModel.ReadOnlyCollection<IReelsLinesObject>(linesRenderObjects);
        }
    }
}
