/*
 * Registers Slot105's services in Autofac over the common state machine module. The base
 * registrations load first. Then shared service types such as the bet manager, graphics
 * parameters, footer, reel preparer, icon enumerator and anticipator activator are mapped to
 * Slot105 choices, and a few sound and animation components are added. Every registration is
 * InstancePerLifetimeScope. Because Autofac defaults to the last registration of a service, these
 * mappings take precedence over earlier ones for the same types.
 */
using TelmeRia.Shared.BootstrapperModules;
namespace TelmeRia.Slot.BootstrapperModules
{
    using Autofac;
    using Shared.Managers;
    using Shared.Slot.SlotCommon;
    using Shared.Slot.Components.DrawOrder;
    using TelmeRia.Slot.EnvironmentComponents;
    using TelmeRia.Slot.Footer;
    using TelmeRia.Slot.SlotCommon;
    using TelmeRia.Slot.Slot.Slot105;

    public class Slot105BuilderModule : CommonGameStateMachineBuilderModule
    {
        protected override void Load(Autofac.ContainerBuilder builder)
        {
            base.Load(builder);
            // Exposed as itself and as GameFeatureManager; both resolve to one instance per scope.
            builder.RegisterType<StaticLinesBetManager>()
                .AsSelf()
                .As<GameFeatureManager>()
                .InstancePerLifetimeScope();

            builder.RegisterType<TexasOilSlotParams>()
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            builder.RegisterType<FooterWithGameStateMachine<FooterWithoutLines>>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<SymbolIconModelComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ShiftIconsConfigReelsPreparer>()
                .As<IConfigReelsPreparer>()
                .InstancePerLifetimeScope();

            builder.RegisterType<GameConfigIconEnumeratorComponent>()
                .As<IconEnumeratorComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ReferenceAnticipators.ReferenceAnticipatorsActivatorComponent>()
                .As<AnticipatorsActivatorComponent>()
                .InstancePerLifetimeScope();

            // Closed over TexasOilActionPlanBuilder and registered only as its own concrete type.
            builder.RegisterType<BaseActionPlanBuilderComponent<TexasOilActionPlanBuilder>>()
                .InstancePerLifetimeScope();

            builder.RegisterType<TexasOilGameLogicComonentListener>()
                .As<SpinGameLogicComponentListener>()
                .InstancePerLifetimeScope();

            builder.RegisterType<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<TexasOilSurpriseWildsAmimationComponent>()
                .InstancePerLifetimeScope();
        }
    }
}
