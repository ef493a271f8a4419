/*
 * Configures the Autofac container for slot machine 138 on top of the shared dynamic state machine
 * setup. Load first runs the base registrations. It then adds the machine's graphics parameters,
 * icon finders, sound, landing, panel and animation components, and maps several shared component
 * types to machine-specific subclasses. Every registration is InstancePerLifetimeScope, so each
 * service is created once per scope and shared by everything resolved from that scope.
 */
using System.Collections.Generic;

using Autofac;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot134.SubstituteWild;
using TelmeRia.Slot.Slot.Slot138;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.ProgressPanel;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Autofac module whose Load runs when the module is registered with a ContainerBuilder.
    /// </summary>
    public class Slot138BuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Runs first because Autofac treats the last registration of a service as its default,
            // so a service registered below overrides the same service from the base module.
            base.Load(builder);
            
            // Built by a lambda once per scope. Coin and FreeSpin are the scatter icons here, and
            // the same two ids are passed again to LandedIconComponent and to the two landing
            // animators below, so changing the scatter set means changing all of these places.
            builder.Register(c => new DefaultGraphicsSlotParams
            {
                ReelCount = 5,
                LineCount = 4,
                FooterType = FooterType.WinOnly,
                WildIcons = new List<ReelsEngine.IconDescr>
                {
                    new ReelsEngine.IconDescr((int) Common.Icons.Wild, 1),
                    new ReelsEngine.IconDescr((int) Common.Icons.Bancnote1, 1),
                    new ReelsEngine.IconDescr((int) Common.Icons.Bancnote2, 1),
                    new ReelsEngine.IconDescr((int) Common.Icons.Bancnote3, 1),
                    new ReelsEngine.IconDescr((int) Common.Icons.Seven, 1)
                },
                ScatterIcons = new List<ReelsEngine.IconDescr>
                {
                    new ReelsEngine.IconDescr((int) Common.Icons.Coin, 1),
                    new ReelsEngine.IconDescr((int) Common.Icons.FreeSpin, 1)
                },
                ResourceConvention = new SeparatedResourceNameConvention()
            }).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            
            // Registering AsSelf alongside the interface lets consumers ask for either
            // IIconsFinder or the concrete class; because it is one registration, both get the
            // same instance within a scope.
            builder.RegisterType<Slot138WildInWinLinesFinder>().As<IIconsFinder>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<Slot138SubstituteWildIconsHolder>().As<ISubstituteIconsHolder>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<Slot138ExplodeAnimationHelper>().InstancePerLifetimeScope();

            builder.RegisterType<Slot138FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            // The listener is resolved from the container, so SlotStateListenerComponent must be
            // registered there or this resolve throws when the sound component is first requested.
            builder.Register(c => new AlternativeFreeSpinsBgSoundComponent(c.Resolve<SlotStateListenerComponent>()
                , new[] { "fs_bg_sound" })).InstancePerLifetimeScope();
            builder.RegisterType<WelcomeSoundComponent>().InstancePerLifetimeScope();
            
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot138SubstituteProgressIconsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot138SubstituteWildComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot138FlyWildMultiplierComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot138TotalWinAnimationComponent>().InstancePerLifetimeScope();

            // Consumers that depend on DefaultIconModelComponent receive the
            // SymbolIconModelComponent subclass instead.
            builder.RegisterType<SymbolIconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();

            builder.Register(c => new LandedIconComponent(new List<int>
                {
                    (int) Common.Icons.Coin,
                    (int) Common.Icons.FreeSpin
                }, "anim", new[] { "anticipation" }))
                .InstancePerLifetimeScope();
            // Two registrations share the ILandingAnimator service. Resolving a collection of it
            // returns both, while resolving a single ILandingAnimator returns the FreeSpin one
            // because it is registered last.
            builder.Register(c => new ParametricSingleLandingAnimationComponent<ParametricLandingAnimator>(
                    false, 3, null,
                    (int) Common.Icons.Coin))
                .As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.Register(c => new ParametricSingleLandingAnimationComponent<ParametricLandingAnimator>(
                    false, 2, null,
                    (int) Common.Icons.FreeSpin))
                .As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();

            builder.Register(c =>
            {
                var panelComponent = new Slot138FreeSpinPanelComponent(
                    new Slot138FreeSpinPanel(
                        new Slot138FreeSpinPanelView(),
                        new List<int> {(int) Common.Icons.FreeSpinPurple}),
                    new NullSlotBonus());
                // The id is set on the instance before it is returned, so every consumer in the
                // scope sees the panel with its id already assigned.
                panelComponent.WithId(1);
                return panelComponent;
            }).InstancePerLifetimeScope();
            
            builder.RegisterType<Slot138ScatterAnimationComponent>()
                .As<Actions.Lines.Animations.ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot138RegularSpinAnimationComponent>()
                .As<Actions.Lines.Animations.RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot138FreeSpinAnimationComponent>()
                .As<Actions.Lines.Animations.FreeSpinAnimationComponent>().InstancePerLifetimeScope();

            builder.Register(c => new ScaleComponent(c.Resolve<Slots.Common.Utils.DeviceScreen>(),
                new Monosyne.Vector2D(-25f, 15f), new Monosyne.Vector2D(1.05f, 1.05f)))
                .InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();
        }
    }
}
