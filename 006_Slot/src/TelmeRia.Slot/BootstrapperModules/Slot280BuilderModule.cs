/*
 * Registers in Autofac the services the slot 280 game resolves at run time. Load runs the
 * multi-engine base registrations first, then plugs in the slot's sub-modules, its config parts,
 * and one registration per component, nearly all shared per lifetime scope. The config parts are
 * lambdas over a single Slot280Config loaded for the current slot id, so every part in a scope
 * comes from the same load. Landing animators and frame mode containers are registered several
 * times under one service. A consumer of IEnumerable therefore gets each of them, while a plain
 * resolve gets the last one registered.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.LockItLink;
using TelmeRia.Slot.Components.LockItLink.Config;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot124;
using TelmeRia.Slot.Slot.Slot137.Footer;
using TelmeRia.Slot.Slot.Slot191;
using TelmeRia.Slot.Slot.Slot242.Footer;
using TelmeRia.Slot.Slot.Slot280;
using TelmeRia.Slot.Slot.Slot280.Animations;
using TelmeRia.Slot.Slot.Slot280.CashIcons;
using TelmeRia.Slot.Slot.Slot280.Conditions;
using TelmeRia.Slot.Slot.Slot280.Config;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot1;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot2;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot3;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot4;
using TelmeRia.Slot.Slot.Slot280.Config.Regular;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Slot.Slot.Slot280.Frame;
using TelmeRia.Slot.Slot.Slot280.Frame.Components;
using TelmeRia.Slot.Slot.Slot280.IconEnumerator;
using TelmeRia.Slot.Slot.Slot280.IconModel;
using TelmeRia.Slot.Slot.Slot280.Landing;
using TelmeRia.Slot.Slot.Slot280.Landing.Calculator;
using TelmeRia.Slot.Slot.Slot280.Modules;
using TelmeRia.Slot.Slot.Slot280.Music;
using TelmeRia.Slot.Slot.Slot280.ReelsEngine;
using TelmeRia.Slot.Slot.Slot280.SelectGame;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders;
using TelmeRia.Slot.Slot.Slot280.Slots.AllMine.Nudging;
using TelmeRia.Slot.Slot.Slot280.SpinRequestor;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Slot 280's module (four slots in one: Wild Howl, Pearls From The Deep, All Mine, Vegas Fireworks): its
    /// configuration, state machine, base game, free spins, re-spins, good fortune and fake reels modules; the slot
    /// params of its game modes' engines (Slot280SlotParams), its icon model, enumerator and reel engines, the
    /// switcher of its modes, its spin requestor, frames, cash icons, landing, nudging and music.
    /// </summary>
    public class Slot280BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Autofac calls this once, when the module is registered. Nothing is built here: every
        /// lambda below runs only when its service is first resolved in a scope.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // Runs first, so that where this module and the base register the same service, this
            // module's registration becomes the default, because Autofac resolves the last
            // registration of a service.
            base.Load(builder);

            // Each sub-module's Load runs against this same builder, so the sub-modules add to
            // this container rather than building their own.
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<Slot280ConfigurationModule>();
            builder.RegisterModule<Slot280StateMachineModule>();
            builder.RegisterModule<Slot280BaseGameModule>();
            builder.RegisterModule<Slot280FreeSpinsModule>();
            builder.RegisterModule<Slot280ReSpinsModule>();
            builder.RegisterModule<Slot280GoodFortuneModule>();
            builder.RegisterModule<Slot280FakeReelsModule>();

            RegisterConfigs(builder);

            // Slot280SlotParams receives every registered ISlot280SlotConfiguration; with none
            // registered it gets an empty sequence rather than a resolve failure.
            builder.Register(c => PostConstructionFactory.Create(() => new Slot280SlotParams(c.Resolve<IEnumerable<ISlot280SlotConfiguration>>())))
                .As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            builder.RegisterType<Slot280IconConfigurationParser>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280IconModelStorage>().InstancePerLifetimeScope();
            // As<> alone exposes only the named service, so this class can be resolved as
            // DefaultIconModelComponent but not under its own type; the same holds for the
            // enumerator and reel engine lines below.
            builder.RegisterType<Slot280IconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280IconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280ReelEngineComponent>().As<ReelEngineComponentBase>().InstancePerLifetimeScope();

            // the four slots' scatters drawn over the other icons (guess)
            builder.Register(c => new MultiEngineIconsDrawOrderComponent(c.Resolve<ISlot280Slot1IconsConfig>().ScatterIconsIds
                    .Concat(c.Resolve<ISlot280Slot2IconsConfig>().ScatterIconsIds).Concat(c.Resolve<ISlot280Slot3IconsConfig>().ScatterIconsIds)
                    .Concat(c.Resolve<ISlot280Slot4IconsConfig>().ScatterIconsIds).ToList()))
                .InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot137FooterComponent<Slot242Footer>>().As<FooterComponent>().InstancePerLifetimeScope();
            // One registration under two services, so within a scope TotalWinAnimationComponent
            // and ISlot280TotalWinAnimator resolve to the same instance.
            builder.RegisterType<Slot280TotalWinAnimationComponent>().As<TotalWinAnimationComponent>().As<ISlot280TotalWinAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280AutoSpinAnimationComponent>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();

            builder.RegisterType<Slot280ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280SlotSwitcherController>().As<ISlot280SlotSwitcherController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280SelectGameController>().InstancePerLifetimeScope();
            builder.RegisterType<TelmeRia.Shared.Slot.RespinsSlot.Info.Controllers.ReSpinsInfoController>()
                .As<TelmeRia.Shared.Slot.RespinsSlot.Info.Controllers.IReSpinsInfoController>().InstancePerLifetimeScope();

            // The interface is served by resolving Slot280BaseGameModeHolder, and this
            // registration caches the result per scope, so every consumer of
            // ISlot280SlotModeHolder in a scope shares one holder.
            builder.Register(c => c.Resolve<Slot280BaseGameModeHolder>()).As<ISlot280SlotModeHolder>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280ResponseModifier>().As<IResponseModifier<SpinResponse>>().InstancePerLifetimeScope();
            // each spin's response spread over the engines, as MultiEngineSpinRequestor does
            builder.RegisterType<TelmeRia.Shared.Slot.ResponseUpdater.MultiEngineResponseHolderUpdater>().As<TelmeRia.Shared.Slot.ResponseUpdater.IResponseUpdater<SpinResponse>>().InstancePerLifetimeScope();
            // The response modifier, response updater and spin requestor are all bound to services
            // generic over SpinResponse, so code resolving those services for that response type
            // receives these implementations.
            builder.RegisterType<Slot280SpinRequestor>().As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();

            builder.RegisterType<Slot280GameMusicConfiguration>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280GameMusicController>().InstancePerLifetimeScope();
            builder.RegisterType<ConditionalWelcomeSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<ConditionalRandomSlotSoundComponent>().InstancePerLifetimeScope();

            // The constructor parameter of type IReelSoundModel is filled with the registration
            // keyed "RegularSounds" when one exists; otherwise Autofac falls back to resolving
            // that parameter the usual way.
            builder.RegisterType<Slot280BaseGameActionProvider>().WithParameter(Autofac.Core.ResolvedParameter.ForKeyed<TelmeRia.Core.Sounds.IReelSoundModel>("RegularSounds")).InstancePerLifetimeScope();
            builder.RegisterType<Slot280RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280BonusAnimationComponent>().As<BonusAnimationComponent>().InstancePerLifetimeScope();

            RegisterFrames(builder);

            builder.RegisterType<Slot280CashIconsController>().As<ICashIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280CashIconsComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot280LandedIconComponent>().InstancePerLifetimeScope();
            // Resolved by concrete type only; the four Slot280LandingAnimationComponent
            // registrations below are exposed separately, as ILandingAnimator.
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            // each slot's scatters land on its base game and free spins engines, three to win (guess); Wild Howl's
            // calculator is its own, the other slots' the plain one (Slot280AMGCalculatorFactory)
            RegisterLandingAnimator(builder, new[] { Slot280SlotType.BaseGameSlot1, Slot280SlotType.FreeSpinsSlot1 },
                new Slot280WHCalculatorFactory(), c => c.Resolve<ISlot280Slot1IconsConfig>().ScatterIconsIds);
            // Each calculator factory object is created once, here, and captured by its lambda, so
            // every scope's animator for a given slot shares that same factory instance.
            RegisterLandingAnimator(builder, new[] { Slot280SlotType.BaseGameSlot2, Slot280SlotType.FreeSpinsSlot2 },
                new Slot280AMGCalculatorFactory(), c => c.Resolve<ISlot280Slot2IconsConfig>().ScatterIconsIds);
            RegisterLandingAnimator(builder, new[] { Slot280SlotType.BaseGameSlot3, Slot280SlotType.FreeSpinsSlot3 },
                new Slot280AMGCalculatorFactory(), c => c.Resolve<ISlot280Slot3IconsConfig>().ScatterIconsIds);
            RegisterLandingAnimator(builder, new[] { Slot280SlotType.BaseGameSlot4, Slot280SlotType.FreeSpinsSlot4 },
                new Slot280AMGCalculatorFactory(), c => c.Resolve<ISlot280Slot4IconsConfig>().ScatterIconsIds);

            builder.RegisterType<Slot280IconOperationsComponent>().As<IIconOperationsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<NullSlotActionsHelper>().As<ISlotActionsHelper>().InstancePerLifetimeScope();
            // The predicate matches any constructor parameter typed exactly IList<int>. Each
            // resolve builds a fresh one-element list holding slot 3's free spins nudging wild
            // index; all other parameters resolve normally.
            builder.RegisterType<Slot280OrdinaryNudgingComponent>()
                .WithParameter((p, c) => p.ParameterType == typeof(IList<int>),
                    (p, c) => new List<int> { c.Resolve<ISlot280Slot3IconsConfig>().FreeSpinsNudgingWildIconIndex })
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// A lambda registration is exposed under the static return type of its lambda, so each
        /// config part is resolved by the declared type of its Slot280Config property.
        /// </summary>
        private void RegisterConfigs(ContainerBuilder builder)
        {
            // Loaded once per lifetime scope for the slot id that is current at first resolve;
            // AsSelf and IJackpotConfig share that one instance.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot280Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .AsSelf().As<IJackpotConfig>().InstancePerLifetimeScope();
            // Each part is read off the scope's cached Slot280Config, so all the parts and the
            // jackpot config in one scope come from the same load.
            builder.Register(c => c.Resolve<Slot280Config>().Regular).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot280Config>().Respin).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot280Config>().GoodFortuneConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot280Config>().Slot269CommonConfig).InstancePerLifetimeScope();
            // Exposed only as the two lock-it-link interfaces; both give the same object within a
            // scope.
            builder.Register(c => c.Resolve<Slot280Config>().LockItLinkConfig).As<IRectLockItLinkConfig, ILockItLinkConfig>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Each call adds one more ILandingAnimator registration, so after Load there are four. A
        /// consumer of IEnumerable&lt;ILandingAnimator&gt; receives all four, while a single
        /// resolve gets the last one, slot 4's. The engine indexes and scatter ids are computed
        /// when the animator is first resolved in a scope, not when this method runs.
        /// </summary>
        private void RegisterLandingAnimator(ContainerBuilder builder, Slot280SlotType[] slotTypes,
            ISlot280LandingCalculatorFactory calculatorFactory, System.Func<IComponentContext, IList<int>> iconsIds)
        {
            // slotTypes and calculatorFactory are captured by the lambda. GetEngineIndexesByTypes
            // maps the two slot types to engine indexes, and iconsIds(c) is copied into an array
            // before being passed on.
            builder.Register(c => new Slot280LandingAnimationComponent(c.Resolve<Slot280SlotConfigurator>().GetEngineIndexesByTypes(slotTypes),
                    false, calculatorFactory, c.Resolve<TelmeRia.Shared.Slot.EnvironmentComponents.Decorators.IMultiIconModel>(), 3, null, iconsIds(c).ToArray()))
                .As<ILandingAnimator>().InstancePerLifetimeScope();
        }

        private void RegisterFrames(ContainerBuilder builder)
        {
            // Since C# 5 the foreach variable is new on every iteration, so each lambda keeps its
            // own mode. IEnumerable<Slot280EnhancedFrameModeContainer> yields five containers, and
            // a single resolve yields BaseGameMode4's.
            foreach (var mode in new[] { Slot280GameMode.BaseGameMixedMode, Slot280GameMode.BaseGameMode1, Slot280GameMode.BaseGameMode2,
                         Slot280GameMode.BaseGameMode3, Slot280GameMode.BaseGameMode4 })
            {
                builder.Register(c => new Slot280EnhancedFrameModeContainer(c.Resolve<Slot280SlotConfigurator>(), mode,
                    c.Resolve<TelmeRia.Slot.Scene.ISlotSceneProvider>(), c.Resolve<ISlot280RegularConfig>())).InstancePerLifetimeScope();
            }

            builder.RegisterType<Slot280EnhancedFrameContainer>().InstancePerLifetimeScope();
            // The frame calculator and processor are reachable only through their
            // ISlot280PositionedItem interfaces; the remaining frame types are reachable only by
            // their own names.
            builder.RegisterType<Slot280FramePositionCalculator>().As<ISlot280PositionedItemCalculator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280FrameProcessor>().As<ISlot280PositionedItemProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280PositionedItemController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280ShowFramesComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280ClearFramesComponent>().InstancePerLifetimeScope();
        }
    }
}
