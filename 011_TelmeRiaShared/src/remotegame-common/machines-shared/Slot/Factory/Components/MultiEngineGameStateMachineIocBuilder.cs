/*
 * Adds no components of its own to the dynamic builder; it only narrows module T to
 * MultiEngineComponentsBuilderModule, which the base constructor registers.
 */
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory.Components;

namespace TelmeRia.Shared.Slot.Factory.Components
{
    public class MultiEngineGameStateMachineIocBuilder<T> : DynamicGameStateMachineIocBuilder<T>
        where T : MultiEngineComponentsBuilderModule, new()
    {
        public MultiEngineGameStateMachineIocBuilder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        } 
    }
}
