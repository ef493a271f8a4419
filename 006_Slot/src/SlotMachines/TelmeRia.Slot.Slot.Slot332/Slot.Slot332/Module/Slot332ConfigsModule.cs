/*
 * Loads this slot's custom config once per lifetime scope and exposes it and its Regular, Wild,
 * Anticipation and Anticipation.Configuration sections as separately injectable types. Every
 * section registration resolves Slot332Config, so all sections within one scope come from the same
 * loaded instance.
 */
using Autofac;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Slot.Slot.Slot332.Configs;

namespace TelmeRia.Slot.Slot.Slot332.Module
{
    public class Slot332ConfigsModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The slot id is read from ICurrentSlotIdStorage when the scope first asks for the
            // config, so the id current at that moment decides which config is loaded.
            builder
                .Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot332Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .AsSelf()
                .InstancePerLifetimeScope();

            builder
                .Register(c => c.Resolve<Slot332Config>().Regular)
                .AsSelf()
                .InstancePerLifetimeScope();

            builder
                .Register(c => c.Resolve<Slot332Config>().Wild)
                .AsSelf()
                .InstancePerLifetimeScope();

            builder
                .Register(c => c.Resolve<Slot332Config>().Anticipation)
                .AsSelf()
                .InstancePerLifetimeScope();

            // This reaches through Anticipation, so a null Anticipation section makes the lambda
            // throw a NullReferenceException when this type is resolved.
            builder
                .Register(c => c.Resolve<Slot332Config>().Anticipation.Configuration)
                .AsSelf()
                .InstancePerLifetimeScope();
        }
    }
}
