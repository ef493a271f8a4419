/*
 * Registers machine 22's services on top of the dynamic state machine base module. These cover
 * expandable wild operations and animations, graphics parameters, a scatter type, a wild
 * activator, scatter pay, icon model, layout, background sound and bet manager components. Each is
 * per lifetime scope and is registered after base.Load, so wherever a service is registered twice,
 * a single resolve returns the registration made here.
 */
using TelmeRia.Shared.BootstrapperModules;
namespace TelmeRia.Slot.BootstrapperModules
{
    using System.Collections.Generic;
    using Autofac;
    using SlotCommon;
    using Actions.ExpandableWilds;
    using Components;
    using ReelsEngine;
    using Slots.Common;
    using Shared.Slot.ScatterGame;
    using Shared.Slot.Actions.Lines.Animations;
    using Shared.Slot.SlotCommon;
    using EnvironmentComponents;
    using Footer;
    using Slot.Slot3;
    using Slot.Slot4;
    using Slot.Slot14;
    using Shared.Managers;

    public class Slot22BuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<ExpandableWildOperations>().As<IExpandableWildOperations>().InstancePerLifetimeScope();

            // The parameters are built inline. Wilds come from a FullReelWildEnumerator given 3,
            // and the scatter list holds two descriptors, IconDescr(5, 1) and IconDescr(1, 1).
            builder.Register(c => new DefaultGraphicsSlotParams
            {
                WildEnumerator = new FullReelWildEnumerator(3),
                ScatterIcons = new List<IconDescr> { new IconDescr(5, 1), new IconDescr(1, 1) }
            })
                .As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            builder.RegisterType<ExpandableRegularSpinAnimationComponent>()
                .As<Actions.Lines.Animations.RegularSpinAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<ExpandableFreeSpinAnimationComponent>()
                 .As<Actions.Lines.Animations.FreeSpinAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<ExpandableBonusAnimationComponent>()
                .As<Actions.Lines.Animations.BonusAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot4FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            builder.Register(c => new ScatterType(false, 5, null, null))
                .InstancePerLifetimeScope();

            // The dispatcher is resolved from the container inside the lambda, so IDispatcher must
            // be registered or this fails when first resolved. The other arguments are positional
            // literals.
            builder.Register(c => new CommonWildActivatorComponent(
                                      5,
                                      new List<IconDescr> { new IconDescr(2, 1) },
                                      c.Resolve<IDispatcher>(),
                                      1,
                                      null,
                                      null))
                .InstancePerLifetimeScope();

            builder.RegisterType<SequenceScatterPayComponent>()
                .As<Actions.Lines.Animations.ScatterAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<SymbolIconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<Components.SlotCenteringComponent>()
                .InstancePerLifetimeScope();

            // SlotStateListenerComponent is resolved explicitly and must be registered elsewhere
            // in the container for this registration to resolve.
            builder.Register(c => new AlternativeBgSoundComponentWithScatter(c.Resolve<SlotStateListenerComponent>(), "sound", "stop_sound", new[] { "free_spins_bg" }))
                .InstancePerLifetimeScope();

            // One registration exposes BetManager both as itself and as GameFeatureManager, so
            // within a scope both services yield the same instance.
            builder.RegisterType<BetManager>()
                .AsSelf()
                .As<GameFeatureManager>()
                .InstancePerLifetimeScope();
        }
    }
}
