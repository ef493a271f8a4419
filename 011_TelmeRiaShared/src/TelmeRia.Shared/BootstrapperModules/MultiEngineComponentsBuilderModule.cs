using Autofac;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Shared.BootstrapperModules
{
    /// <summary>
    /// The slot scope of a multi engine slot (several reel engines on one screen): the dynamic state machine slot's
    /// components, with the icon enumerator that spins each engine's own reels and the icons render objects of each
    /// engine.
    /// </summary>
    public class MultiEngineComponentsBuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<MultiEngineIconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineIconRenderObjectComponent>().As<TelmeRia.Slot.EnvironmentComponents.IconRenderObjectComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineAnimRenderObjectComponent>().As<TelmeRia.Slot.EnvironmentComponents.AnimRenderObjectComponent>().InstancePerLifetimeScope();
        }
    }
}
