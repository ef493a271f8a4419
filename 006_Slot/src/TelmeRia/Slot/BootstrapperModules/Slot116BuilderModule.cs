/*
 * Sets up slot 116's services on top of the common state-machine module. It reuses many slot 94
 * components and then overrides several of them with slot 116 variants. Autofac resolves the last
 * registration of a service, so later lines win. IGraphicsSlotParams resolves to
 * Slot116SlotParams, FooterComponent to Slot116FooterComponent, and the two slot 94 dancer types
 * to their slot 116 classes. Moving a slot 116 registration above its slot 94 counterpart would
 * switch that service back to the slot 94 class without any error.
 */
using Autofac;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.ReferenceAnticipators;
using TelmeRia.Slot.Slot.Slot116;
using TelmeRia.Slot.Slot.Slot94;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot116BuilderModule : CommonGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            
            // This registration is overridden by Slot116SlotParams further down, which registers
            // the same service later.
            builder.RegisterType<Slot94SlotParams>()
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Shared.Slot.SlotCommon.SymbolIconModelComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            // AsSelf keeps Slot94FooterComponent resolvable by its own type even after
            // Slot116FooterComponent takes over the FooterComponent key below.
            builder.RegisterType<Slot94FooterComponent>()
                .As<FooterComponent>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot94ActionPlanBuilderComponent>()
                .As<BaseActionPlanBuilderComponent>()
                .InstancePerLifetimeScope();

            // Each scope gets one preparer, which every IConfigReelsPreparer consumer in that
            // scope shares.
            builder.RegisterType<ShiftIconsConfigReelsPreparer>()
                .As<IConfigReelsPreparer>()
                .InstancePerLifetimeScope();

            builder.RegisterType<GameConfigIconEnumeratorComponent>()
                .As<IconEnumeratorComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<WelcomeSoundComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<DefaultIconsDrawOrderComponent>()
                .InstancePerLifetimeScope();

            // A lambda is used because the sound name list is a literal. Only the state listener
            // is resolved from the container.
            builder.Register(c =>
                    new AlternativeFreeSpinsBgSoundComponent(
                        c.Resolve<SlotStateListenerComponent>(), 
                        new[] 
                        {
                            "reels_spin_0"
                        }))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot94StartGameRequestorComponent>()
                .InstancePerLifetimeScope();

            // The int constructor argument is fixed at 1 here. Slot114 passes 0 to the same
            // component.
            builder.RegisterType<Slot94AnticipatorIconActivatorComponent>()
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From(1));

            builder.RegisterType<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();

            // This type is registered as itself, but a later line maps
            // Slot116FreeSpinDancersComponent to this service. Resolving
            // Slot94FreeSpinsDancersComponent therefore yields the slot 116 class.
            builder.RegisterType<Slot94FreeSpinsDancersComponent>()
                .InstancePerLifetimeScope();
            
            // This self-registration is replaced further down by Slot116OrdinaryDancersComponent.
            builder.RegisterType<Slot94OrdinaryDancersComponent>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot94AutoSpinGameLogicComponentListener>()
                .As<Shared.Slot.SlotCommon.SpinGameLogicComponentListener>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ReferenceAnticipatorsActivatorComponent>()
                .As<AnticipatorsActivatorComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();

            // Registered after Slot94SlotParams, so this is the class IGraphicsSlotParams resolves
            // to.
            builder.RegisterType<Slot116SlotParams>()
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            // This wins the FooterComponent key over Slot94FooterComponent because it comes later.
            builder.RegisterType<Slot116FooterComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Shared.Managers.StaticLinesBetManager>()
                .As<Shared.Managers.GameFeatureManager>()
                .AsSelf()
                .InstancePerLifetimeScope();

            // As<T> requires this type to be assignable to Slot94OrdinaryDancersComponent.
            // Consumers asking for the slot 94 type receive this class.
            builder.RegisterType<Slot116OrdinaryDancersComponent>()
                .As<Slot94OrdinaryDancersComponent>()
                .InstancePerLifetimeScope();

            // Being later than the self-registration of Slot94FreeSpinsDancersComponent, this is
            // the class resolved for that service.
            builder.RegisterType<Slot116FreeSpinDancersComponent>()
                .As<Slot94FreeSpinsDancersComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<TotalWinAnimationComponent>()
                .InstancePerLifetimeScope();
        }
    }
}
