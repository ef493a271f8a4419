/*
 * Registers, with Autofac, the services game 339 uses for reel engines, spin and scatter
 * animations, landing animations, fake reels, the footer, cash icons and sounds. Load only calls
 * the private helpers and adds two more registrations. Nothing is resolved while loading, so
 * helper order matters only where a service is registered twice, and there the later registration
 * becomes the default. Every registration here is per lifetime scope, so all consumers in one
 * scope share one instance.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.IconEnumerator;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot339.AnimationComponents;
using TelmeRia.Slot.Slot.Slot339.CashIcons;
using TelmeRia.Slot.Slot.Slot339.FakeReels;
using TelmeRia.Slot.Slot.Slot339.Footer;
using TelmeRia.Slot.Slot.Slot339.FreeSpins;
using TelmeRia.Slot.Slot.Slot339.FreeSpins.Popups;
using TelmeRia.Slot.Slot.Slot339.Jackpot.Worker;
using TelmeRia.Slot.Slot.Slot339.Sounds;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot339.Modules
{
    public class Slot339CommonModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            RegisterReelEngine(builder);
            RegisterAnimationComponents(builder);
            RegisterLandingAnimations(builder);
            RegisterFakeReels(builder);
            RegisterFooter(builder);
            RegisterCashIcons(builder);
            RegisterSounds(builder);

            // Because .As replaces the default self-service, each of these types can be resolved
            // only through the base type or interface named in its .As call.
            builder.RegisterType<Slot339ViewReelsModifier>()
                .As<IViewReelsModifier>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot339IconEnumeratorComponent>()
                .As<IconEnumeratorComponent>()
                .InstancePerLifetimeScope();
        }

        private void RegisterFakeReels(ContainerBuilder builder)
        {
            builder.RegisterType<Slot339FakeReelsProvider>()
                .As<IFakeReelsProvider>()
                .InstancePerLifetimeScope();

            // Built by a lambda so the third argument can be a new empty integer list.
            // IFakeReelsProvider resolves to the Slot339FakeReelsProvider registered just above.
            builder.Register(c => new SelectedMultiEngineFakeReelsController(
                    c.Resolve<IMultiEngineIconEnumerators>(),
                    c.Resolve<IFakeReelsProvider>(),
                    new List<int>()))
                .As<IFakeReelsController>()
                .InstancePerLifetimeScope();
        }

        private void RegisterSounds(ContainerBuilder builder)
        {
            builder.RegisterType<Slot339RandomSlotSoundsComponent>()
                .As<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();

            // With no .As, this is resolved as Slot339SoundComponent itself. Two sound ids are
            // literals, while the re-spin background id is read from Slot339Config.Common when the
            // scope first builds the instance, so Slot339Config must be registered.
            builder.Register<Slot339SoundComponent>(c =>
                new Slot339SoundComponent(
                    c.Resolve<IGameStateMachine<SpinResponse>>(),
                    c.Resolve<SlotStateListenerComponent>(),
                    c.Resolve<IConditionProvider>(),
                    "free_spins_bg",
                    "reels_spin_1",
                    c.Resolve<Slot339Config>().Common.ReSpinBackgroundSoundId)
            ).InstancePerLifetimeScope();
        }

        private void RegisterCashIcons(ContainerBuilder builder)
        {
            builder.RegisterType<Slot339CashIconsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot339CashIconsController>().As<ICashIconsController<CashIconItem>>().InstancePerLifetimeScope();
        }

        private void RegisterFooter(ContainerBuilder builder)
        {
            builder.RegisterType<FooterWithGameStateMachine<Slot339Footer>>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
        }

        private void RegisterLandingAnimations(ContainerBuilder builder)
        {
            // Union drops duplicates and keeps first-seen order. For example, landing ids {10, 11}
            // with cash ids {11, 20} give {10, 11, 20}, so an icon in both lists appears once.
            builder.Register(c =>
                    new LandedIconComponent(c.Resolve<Slot339IconsConfig>()
                        .LandingIconsIds
                        .Union(c.Resolve<Slot339IconsConfig>().CashIconIds).ToList(), "anim", new[] { "anticipation" }))
                .InstancePerLifetimeScope();

            // Both ParametricLandingAnimationComponent registrations are exposed as
            // ILandingAnimator. Resolving a single ILandingAnimator gets the later one, while
            // resolving IEnumerable<ILandingAnimator> gets both, in this order.
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(c.Resolve<Slot339CommonConfig>().RegularEngineIndexes,
                        false, 3, new[] { 0, 1, 1, 1, 0 },
                        c.Resolve<Slot339IconsConfig>().LandingIconsIds.ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            // Differs from the registration above only in the integer (1 instead of 3), the
            // five-entry array (all ones instead of 0,1,1,1,0) and the icons (CashIconIds instead
            // of LandingIconsIds).
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(c.Resolve<Slot339CommonConfig>().RegularEngineIndexes,
                        false, 1, new[] { 1, 1, 1, 1, 1 },
                        c.Resolve<Slot339IconsConfig>().CashIconIds.ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
        }

        private void RegisterReelEngine(ContainerBuilder builder)
        {
            builder.RegisterType<MultiEngineReelEngineComponent>()
                .As<ReelEngineComponentBase>().InstancePerLifetimeScope();

            // TypedParameter.From(0) passes 0 to every int constructor parameter, and the type is
            // registered as itself.
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>()
                .WithParameter(TypedParameter.From(0))
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();
        }

        private void RegisterAnimationComponents(ContainerBuilder builder)
        {
            // The IReelSoundModel constructor parameter is filled from the registration keyed
            // FreeSpinsSounds. If no registration has that key, resolving this component fails.
            builder.RegisterType<Slot339FreeSpinAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot339RegularSpinAnimationComponent>()
                .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot339ScatterAnimationComponent>()
                .As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope();
        }
    }
}
