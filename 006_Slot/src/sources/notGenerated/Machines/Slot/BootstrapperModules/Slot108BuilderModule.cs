/*
 * Registers Slot108's services in Autofac over the common state machine module. After the base
 * registrations it maps graphics parameters, bet manager, footer, icon model, icon enumerator and
 * anticipators to Slot108 choices. It also adds substitute wild, sound, animation, centering and
 * draw order components. Every registration here is per lifetime scope, and the later As<...>
 * mappings become Autofac's defaults for those service types.
 */
using TelmeRia.Shared.BootstrapperModules;
namespace TelmeRia.Slot.BootstrapperModules
{
    using System.Collections.Generic;
    using Autofac;
    using Shared.Managers;
    using Shared.Slot.SlotCommon;
    using TelmeRia.Slot.EnvironmentComponents;
    using TelmeRia.Slot.Footer;
    using TelmeRia.Slot.SlotCommon;
    using TelmeRia.Slot.Slot.Slot108;
    using TelmeRia.Slot.Slot.Slot94;
    using TelmeRia.Slot.Components;

    public class Slot108BuilderModule : CommonGameStateMachineBuilderModule
    {
        protected override void Load(Autofac.ContainerBuilder builder)
        {
            base.Load(builder);
            builder.RegisterType<Slot108SlotParams>()
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            // Shared between its own type and GameFeatureManager within a scope.
            builder.RegisterType<StaticLinesBetManager>()
                .AsSelf()
                .As<GameFeatureManager>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot108SubstituteWildComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot108SubstituteIconIdManager>()
                .InstancePerLifetimeScope();

            builder.RegisterType<FooterWithGameStateMachine<FooterWithTotalWinWithoutLines>>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<SymbolIconModelComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot108ActionPlanBuilderComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<GameConfigIconEnumeratorComponent>()
                .As<IconEnumeratorComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ReferenceAnticipators.ReferenceAnticipatorsActivatorComponent>()
                .As<AnticipatorsActivatorComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<WelcomeSoundComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<TotalWinAnimationComponent>()
                .InstancePerLifetimeScope();

            // Built by hand so the component gets the burning wild icon ids from Slot108Constants
            // rather than a container-resolved argument; the context c is not used.
            builder.Register(c
                        => new Slot108BurningAnimationComponent(Slot108Constants.BurningWildIconIds))
                .InstancePerLifetimeScope();

            // Reuses the Slot94 anticipator activator, constructed with the fixed argument 11.
            builder.Register(c => new Slot94AnticipatorIconActivatorComponent(11))
                .InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();

            // Takes two fixed lists, [12, 13, 11] and [22, 23, 12, 13, 11]; the second repeats the
            // first in the same order after two extra values. Because this is a lambda
            // registration, new lists are built each time a scope first resolves the component.
            builder.Register(c =>
                    new DefaultIconsDrawOrderComponent(
                        new List<int>
                            {
                                12,
                                13,
                                11
                            },
                        new List<int>
                            {
                                22,
                                23,
                                12,
                                13,
                                11
                            }))
                .InstancePerLifetimeScope();
        }
    }
}
