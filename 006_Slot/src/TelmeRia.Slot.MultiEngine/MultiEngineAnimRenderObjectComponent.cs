using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.MultiEngine
{
    /// <summary>
    /// The animated icons render objects of a slot of several reel engines: one icons node per engine, at the slot
    /// start of the engine's icons holder, put in the engine's animated icons holder (MultiAnimIconRenderObjects).
    /// </summary>
    internal class MultiEngineAnimRenderObjectComponent : AnimRenderObjectComponent
    {
        public override void ProcessEnvironment()
        {
            var env = (MultiEngineMachineEnvironment)MachineEnvironment;
            env.MultiAnimIconRenderObjects = MultiEngineIconRenderObjectComponent.CreateForEachEngine(env, convention => convention.AnimIconHolderName);
        }
    }
}
