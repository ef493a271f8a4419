using System.Collections.Generic;
using System.Collections.ObjectModel;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.MultiEngine
{
    /// <summary>
    /// Lines of a multi-engine slot drawn in one holder: the lines object that LineRendererComponent puts in the
    /// slot's lines holder serves every reels engine.
    /// </summary>
    internal class MultiEngineSingleHolderLineRendererComponent : LineRendererComponent
    {
        public override void ProcessEnvironment()
        {
            base.ProcessEnvironment();

            var environment = (MultiEngineMachineEnvironment) MachineEnvironment;
            var linesObject = (IReelsLinesObject) environment.LineRenderObject;

            var linesRenderObjects = new List<IReelsLinesObject>();
            for (var i = 0; i < environment.EnginesCount; i++)
            {
                linesRenderObjects.Add(linesObject);
            }

            environment.MultiLinesRenderObjects = new ReadOnlyCollection<IReelsLinesObject>(linesRenderObjects);
        }
    }
}
