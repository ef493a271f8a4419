/*
 * Registers, through Autofac, the services for slot 29 on top of what
 * DynamicGameStateMachineBuilderModule provides: free-spin popup, big icon and paytable modules,
 * two state-machine behaviors, and components for footer, icons, sounds and layout. Every
 * registration here lives once per lifetime scope, so all consumers within one scope share the
 * same instance.
 */
using Autofac;
using TelmeRia.Slot.Components.BigIcon.Module;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SoundsComponents;
using TelmeRia.Slot.Slot.Slot4;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot29BuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The base load runs first, so any service registered again below replaces the base's
            // default, since Autofac hands out the last registration made for a service.
            base.Load(builder);
            builder.RegisterModule<BigIconModule>();
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();
            builder.RegisterModule<FreeSpinPopupsCommonStatesSetupModule>();
            builder.RegisterModule<PaytableModule>();

            // Both behaviors register under the same interface: a consumer asking for an
            // enumerable of IStateMachineBehavior gets both, while a single resolve gets the later
            // one.
            builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>().As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            builder.RegisterType<ScatterResumeStateMachineBehavior>().As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            builder.RegisterType<OutOfCoinsComponent>().InstancePerLifetimeScope();

            builder.RegisterType<DefaultGraphicsSlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            builder.RegisterType<SymbolIconModelComponent>()
                .As<DefaultIconModelComponent>().InstancePerLifetimeScope();

            builder.RegisterType<AlternativeFreeSpinsBgSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnticipatorsActivatorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<SpinSoundModelsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot4FooterComponent>().As<TelmeRia.Slot.Footer.FooterComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();

            // Registering AsSelf and as GameFeatureManager means both lookups return the same
            // BetManager instance within a scope.
            builder.RegisterType<BetManager>().AsSelf().As<GameFeatureManager>().InstancePerLifetimeScope();
        }
    }
}
