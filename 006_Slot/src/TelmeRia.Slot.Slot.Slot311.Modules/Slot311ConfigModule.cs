/*
 * Loads the slot 311 configuration once per lifetime scope and exposes its sections as separate
 * services. Each section registration reads a property of the shared root object. Resolving any
 * section therefore triggers the load first, and all sections in a scope come from the same loaded
 * instance.
 */
using Autofac;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.SlotCommon.Slot282.Regular;
using TelmeRia.Slot.Slot.Slot311.Config;
using TelmeRia.Slot.Slot.Slot311.Config.FakeReels;
using TelmeRia.Slot.Slot.Slot311.Config.LandingIcons;
using TelmeRia.Slot.Slot.Slot311.Config.MiniGame;
using TelmeRia.Slot.Slot.Slot311.Config.Puzzle;
using TelmeRia.Slot.Slot.Slot311.Config.ScatterIcons;
using TelmeRia.Slot.Slot.Slot311.Config.StackedIcons;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot311.Modules
{
    public class Slot311ConfigModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The slot id is read only when the root config is first resolved in a scope; a later
            // change to the stored id does not reload the config within that scope.
            builder
                .Register(c => c
                    .Resolve<ISlotConfigManager>()
                    .LoadCustomConfig<Slot311Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId)
                )
                .InstancePerLifetimeScope();

            // Register all configs
            builder
                .Register(c => c.Resolve<Slot311Config>().StackedIcons)
                .AsSelf()
                .As<ISlot282StackedIconsConfig>()
                .As<ISlot311ExceptStackedIconsConfig>()
                .InstancePerLifetimeScope();
                
            // With no As clause, this section is registered under the property's declared type
            // only.
            builder
                .Register(c => c.Resolve<Slot311Config>().ScatterIcons)
                .InstancePerLifetimeScope();
                
            builder
                .Register(c => c.Resolve<Slot311Config>().FakeReels)
                .InstancePerLifetimeScope();
                
            builder
                .Register(c => c.Resolve<Slot311Config>().Puzzle)
                .InstancePerLifetimeScope();
                
            builder
                .Register(c => c.Resolve<Slot311Config>().MiniGame)
                .InstancePerLifetimeScope();
                
            builder
                .Register(c => c.Resolve<Slot311Config>().LandingIcons)
                .As<ILandingIconsConfig>()
                .InstancePerLifetimeScope();
        }
    }
}
