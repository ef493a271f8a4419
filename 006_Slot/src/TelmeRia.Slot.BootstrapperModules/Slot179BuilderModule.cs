/*
 * Autofac module that wires slot game 179 on top of the shared multi-engine setup. It runs the
 * base module's registrations first, then adds game-specific components, each shared once per
 * lifetime scope. Many registrations map a game-specific class onto a shared base type or
 * interface, so code that asks for the base gets the game 179 variant. Most delegate registrations
 * read values from one Slot179Config, which is loaded per scope through the slot config manager.
 * Two icon pools are built from that config and fed to the landing components.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Common.Denomination;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot163.StateMachine;
using TelmeRia.Slot.Slot.Slot178.Animation;
using TelmeRia.Slot.Slot.Slot179;
using TelmeRia.Slot.Slot.Slot179.Animations;
using TelmeRia.Slot.Slot.Slot179.GoodFortune;
using TelmeRia.Slot.Slot.Slot179.MonsterBook;
using TelmeRia.Slot.Slot.Slot179.Progressive;
using TelmeRia.Slot.Slot.Slot179.RandomWild;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotMarket;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.SlotCommon.Slot179;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Adds the game 179 registrations to those of MultiEngineComponentsBuilderModule.
    /// </summary>
    public class Slot179BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Passed to LoadCustomConfig to pick which custom config to load.
        /// </summary>
        private const int GameSubTypeId = 179;

        protected override void Load(ContainerBuilder builder)
        {
            // Runs first on purpose. Autofac hands out the last registration of a service as its
            // default, so any service registered both in the base and below resolves to the
            // registration made here.
            base.Load(builder);

            builder.RegisterType<Slot179StateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            // The chest component is resolved inside the delegate, and the params get a closure
            // that returns that captured instance. Autofac's context c is only valid while the
            // delegate runs, so calling c from the closure later would fail.
            builder.Register(c =>
            {
                var chestComponent = c.Resolve<Slot179ProgressiveChestComponent>();
                return PostConstructionFactory.Create(() => new Slot179SlotParams(
                    c.Resolve<Slot179Config>(),
                    () => chestComponent)
                );
            })
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            // Every delegate below that resolves Slot179Config within one scope gets this same
            // loaded instance, so the config is read once per scope.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot179Config>(GameSubTypeId))
                .InstancePerLifetimeScope();

            builder.RegisterType<FooterWithTotalWinComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            // As<Slot179RequestHelperComponent> and AsSelf name the same service. One instance per
            // scope serves both it and ISlotMarketRequestHelper.
            builder.RegisterType<Slot179RequestHelperComponent>()
                .As<Slot179RequestHelperComponent>()
                .As<ISlotMarketRequestHelper>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot179StartBonusComponent>()
                .As<StartBonusComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            // Registered through a delegate so the constructor flag can be passed as true.
            builder.Register(c => new MultiEngineReelEngineComponent(true))
                .As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();

            builder.RegisterType<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot179PopupEventSenderComponent>()
                .As<PopupEventSenderComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot179ScatterAnimationComponent>()
                .As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot179RegularSpinAnimationComponent>()
                .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot179FreeSpinsAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot179BonusAnimationComponent>()
                .As<BonusAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot179IconReplaceRule>().As<IIconReplaceRule>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot179RandomWildComponent>().InstancePerLifetimeScope();

            // Both constructor values come from the scope's shared config, so resolving it twice
            // reads the same object.
            builder.Register(c =>
                new Slot179GoodFortuneComponent(
                    c.Resolve<Slot179Config>().Progressive.GoodFortuneProbability,
                    c.Resolve<Slot179Config>().Progressive.FullProgressDiamondIcons))
                .InstancePerLifetimeScope();

            builder.Register(c =>
                {
                    // Denomination icons come first, followed by the full-progress diamond icons.
                    var iconsPool = c.Resolve<Slot179Config>().Progressive.DenominationIcons.Concat(
                        c.Resolve<Slot179Config>().Progressive.FullProgressDiamondIcons).ToArray();

                    // Diamond and Teal are placed before the pool. For example, a pool of [a, b]
                    // gives [Diamond, Teal, a, b]. Duplicates are kept.
                    var iconTypes = new List<int>() { (int)IconTypes.Diamond, (int)IconTypes.Teal };
                    iconTypes.AddRange(iconsPool);

                    // Built with the "anim" animation name and one "anticipation" entry.
                    return new LandedIconComponent(iconTypes, "anim", new[] { "anticipation" });
                })
                .InstancePerLifetimeScope();

            // Every argument is a fixed literal. The last array holds the same two icon types that
            // LandedIconComponent lists first.
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                    Slots.Common.Utils.TypeExtensions.GetArray<int>(0),
                    false,
                    3,
                    new[] { 0, 1, 1, 1, 0 },
                    new[] { (int)IconTypes.Diamond, (int)IconTypes.Teal }
                )).As<ILandingAnimator>()
                .InstancePerLifetimeScope();


            // A second ILandingAnimator registration. Because it comes later, it is the default
            // when one ILandingAnimator is resolved. Resolving IEnumerable<ILandingAnimator>
            // returns both, in registration order. The icon pool is rebuilt here the same way as
            // above.
            builder.Register(c =>
                {
                    var iconsPool = c.Resolve<Slot179Config>().Progressive.DenominationIcons.Concat(
                        c.Resolve<Slot179Config>().Progressive.FullProgressDiamondIcons).ToArray();

                    return new Slot179ProgressiveLandingAnimationComponent(0, true, iconsPool);
                })
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            // Registered only as its own concrete type, not as ILandingAnimator.
            builder.RegisterType<CompositeLandingAnimatorComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Game179NetAPIProviderFactory>()
                .As<IProviderFactory>()
                .InstancePerLifetimeScope();

            builder.RegisterType<TotalWinAnimationComponent>()
                .InstancePerLifetimeScope();

            // Built with a list holding the single value 1.
            builder.Register(
                    c => new MultiEngineIconsDrawOrderComponent(new List<int> { 1 }))
                .InstancePerLifetimeScope();

            // The two string arguments are sound names: "free_spins_bg" and "reels_spin".
            builder.Register(
                c => new AlternativeAutoSpinsSoundComponent(
                    c.Resolve<SlotStateListenerComponent>(),
                    "free_spins_bg",
                    "reels_spin"
                )).InstancePerLifetimeScope();

            builder.RegisterType<AdditionalFreeSpinsBgComponent>().InstancePerLifetimeScope();

            // Gets the jackpot progressive ids, the whole config and the game state machine. All
            // three are resolved from the same scope.
            builder.Register(c =>
                new Slot179JackpotComponent(
                    c.Resolve<Slot179Config>().Progressive.JackpotProgressiveIds,
                    c.Resolve<Slot179Config>(),
                    c.Resolve<IGameStateMachine<SpinResponse>>()
                )).InstancePerLifetimeScope();

            // These components are registered only as their own concrete types, each shared once
            // per scope. The chest component here is the one resolved by the graphics params
            // delegate.
            builder.RegisterType<Slot179MonsterBookComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot179ProgressiveComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot179ProgressiveChestComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot179JackpotTooltipComponent>().InstancePerLifetimeScope();
            builder.RegisterType<WelcomeSoundComponent>().InstancePerLifetimeScope();

            // A new Slot179IconsValueProvider is created each time this delegate runs, which
            // happens once per scope. It is passed along with the real and fake denomination icon
            // lists from the config.
            builder.Register(c => new Slot179IconsCashComponent(
                    new Slot179IconsValueProvider(),
                    c.Resolve<Slot179Config>().Progressive.DenominationIcons,
                    c.Resolve<Slot179Config>().Progressive.DenominationFakeIcons)
                ).InstancePerLifetimeScope();

            // The layout variant replaces SlotCenteringComponent for anyone who resolves that base
            // type.
            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();

            // Game 179's denomination helper becomes the IDenominationHelper for the scope.
            builder.RegisterType<Slot179DenominationHelper>()
                .As<IDenominationHelper>()
                .InstancePerLifetimeScope();
        }
    }
}
