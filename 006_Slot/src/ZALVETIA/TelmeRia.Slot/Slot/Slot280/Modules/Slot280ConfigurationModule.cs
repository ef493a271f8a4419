/*
 * Registers the Slot280 slot-setup services with Autofac: the four per-slot icon configs taken
 * from Slot280Config, the configurator, the three mode holders, the configuration provider, the
 * reel copier types, a Slot3 helper and a set of ISlot280SlotConfiguration implementations. Every
 * registration is InstancePerLifetimeScope, so each lifetime scope gets one shared instance of
 * each component. Load registers the single services first and then calls RegisterConfigurations,
 * whose registrations all share one service type and are read as a collection.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Slot.Slot.Slot280.Config;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot1;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot2;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot3;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot4;
using TelmeRia.Slot.Slot.Slot280.ReelCopier;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot280.Modules
{
    public class Slot280ConfigurationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Each icon interface is resolved by a delegate that resolves Slot280Config and
            // returns its Icons.SlotN member. Resolving any of the four therefore fails unless
            // Slot280Config itself can be resolved. Within a scope, the delegate runs at most once
            // per interface, and later requests reuse that result.
            builder.Register<ISlot280Slot1IconsConfig>(c => c.Resolve<Slot280Config>().Icons.Slot1).InstancePerLifetimeScope();
            builder.Register<ISlot280Slot2IconsConfig>(c => c.Resolve<Slot280Config>().Icons.Slot2).InstancePerLifetimeScope();
            builder.Register<ISlot280Slot3IconsConfig>(c => c.Resolve<Slot280Config>().Icons.Slot3).InstancePerLifetimeScope();
            builder.Register<ISlot280Slot4IconsConfig>(c => c.Resolve<Slot280Config>().Icons.Slot4).InstancePerLifetimeScope();

            builder.RegisterType<Slot280SlotConfigurator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot280BaseGameModeHolder>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot280FreeSpinsModeHolder>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot280ReSpinsModeHolder>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot280SlotConfigurationProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot280ReelCopier>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot280Slot3Helper>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot280ReelCopierFactory>()
                .InstancePerLifetimeScope();

            RegisterConfigurations(builder);
        }

        #region Register configurations

        /// <summary>
        /// Registers fourteen implementations under ISlot280SlotConfiguration: five for the base
        /// game, four for free spins and five for respins. Resolving
        /// IEnumerable&lt;ISlot280SlotConfiguration&gt; yields all of them in this registration
        /// order. Resolving a single ISlot280SlotConfiguration yields only the last one registered,
        /// Slot280ReSpinsMode4Configuration. Reordering these lines changes both results.
        /// </summary>
        private void RegisterConfigurations(ContainerBuilder builder)
        {
            // Register Base game configurations
            builder.RegisterType<Slot280BaseGameMixedModeConfiguration>().As<ISlot280SlotConfiguration>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280BaseGameMode1Configuration>().As<ISlot280SlotConfiguration>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280BaseGameMode2Configuration>().As<ISlot280SlotConfiguration>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280BaseGameMode3Configuration>().As<ISlot280SlotConfiguration>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280BaseGameMode4Configuration>().As<ISlot280SlotConfiguration>().InstancePerLifetimeScope();

            // Register FreeSpins configurations
            builder.RegisterType<Slot280FreeSpinsMode1Configuration>().As<ISlot280SlotConfiguration>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280FreeSpinsMode2Configuration>().As<ISlot280SlotConfiguration>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280FreeSpinsMode3Configuration>().As<ISlot280SlotConfiguration>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280FreeSpinsMode4Configuration>().As<ISlot280SlotConfiguration>().InstancePerLifetimeScope();

            // Register ReSpins configurations
            builder.RegisterType<Slot280ReSpinsMode1Configuration>().As<ISlot280SlotConfiguration>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280ReSpinsMode2Configuration>().As<ISlot280SlotConfiguration>().InstancePerLifetimeScope();
            // The giant-reel class is a separate entry, so respins mode 2 contributes two
            // configurations to the collection.
            builder.RegisterType<Slot280ReSpinsMode2GiantReelConfiguration>().As<ISlot280SlotConfiguration>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280ReSpinsMode3Configuration>().As<ISlot280SlotConfiguration>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280ReSpinsMode4Configuration>().As<ISlot280SlotConfiguration>().InstancePerLifetimeScope();
        }

        #endregion
    }
}
