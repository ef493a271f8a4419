/*
 * An Autofac module that builds the slot's container. Load calls base.Load, registers the footer
 * and three submodules, then calls one helper per area. Almost every registration is
 * InstancePerLifetimeScope, so each service has a single instance per scope. The loaded config is
 * the hub: sub-configs, icon id lists and engine indices are all read from the one ISlot278Config
 * instance when a service is resolved. RegisterReSpins is virtual, so a derived module can change
 * the respins wiring while keeping the rest.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.Denomination;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Switcher;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot268.Jackpot.Denomination;
using TelmeRia.Slot.Slot.Slot277.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot278.Anticipation;
using TelmeRia.Slot.Slot.Slot278.AverageBet;
using TelmeRia.Slot.Slot.Slot278.Background;
using TelmeRia.Slot.Slot.Slot278.Conditions;
using TelmeRia.Slot.Slot.Slot278.Configuration;
using TelmeRia.Slot.Slot.Slot278.Jackpot;
using TelmeRia.Slot.Slot.Slot278.Progress.Controllers;
using TelmeRia.Slot.Slot.Slot278.Progress;
using TelmeRia.Slot.Slot.Slot278.Progress.Data;
using TelmeRia.Slot.Slot.Slot278.Animations;
using TelmeRia.Slot.Slot.Slot278.Modules;
using TelmeRia.Slot.Slot.Slot278.StateMachine;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common.StagesBase;
using TelmeRia.Slot.Slot.Slot278.ReelEngine;
using TelmeRia.Slot.Slot.Slot278.ReSpinsLogic;
using TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.Controllers;
using TelmeRia.Slot.Slot.Slot253.Respin;
using TelmeRia.Slot.Slot.VellaTix.Services;
using Monosyne;
using Slots.Common;
using ISpinRequestor = TelmeRia.Core.BaseGame.GameStateMachine.ISpinRequestor<TelmeRia.Core.ReelNetAPI.SpinResponse>;

namespace TelmeRia.Slot.Slot.Slot278
{
    /// <summary>
    /// The module of slot 278 (and of 279, which takes it): its config, the rhombus regular engine and the respins
    /// field, the mode switcher, the denomination (268's controller and components), the jackpots of the paytable, the
    /// average bet, the anticipation of the scatters and what the components its builder adds take.
    /// </summary>
    public class Slot278BuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Autofac treats the last registration of a service as its default. Registering after
            // base.Load lets the registrations below win over any the base made for the same
            // service.
            base.Load(builder);

            // the footer with the free spins' total win that TotalWinAnimationComponentNew reads
            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            // These modules contribute their own registrations to the same container.
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<StartSlotPopupModule>();
            builder.RegisterModule<AnticipationModule>();

            // Autofac resolves lazily, so the order of these helper calls matters only where two
            // of them register the same service. Lambdas that resolve the config run at resolution
            // time, not here.
            RegisterConfig(builder);
            RegisterReelEngine(builder);
            RegisterModeSwitcher(builder);
            RegisterDenomination(builder);
            RegisterJackpots(builder);
            RegisterAverageBet(builder);
            RegisterAnticipation(builder);
            RegisterLanding(builder);
            RegisterReSpins(builder);

            builder.RegisterType<Slot278ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<Slot278StartSlotPopupValidator>().As<IStartSlotPopupValidator>().InstancePerLifetimeScope();

            builder.RegisterType<DefaultCashIconsController>().As<ICashIconsController>().InstancePerLifetimeScope();
            // Built by a lambda so the cash icon ids come from the loaded config's CashIconsConfig
            // when the component is resolved.
            builder.Register(c => new CashIconsComponent(c.Resolve<ICashIconsController>(), c.Resolve<ISlot278Config>().CashIconsConfig.CashIconIds))
                .InstancePerLifetimeScope();
            builder.Register(c => new InfoTooltipComponent(c.Resolve<ITouchAreaProvider>())).InstancePerLifetimeScope();
            builder.RegisterType<TelmeRia.Shared.Slot.SlotCommon.AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
        }

        private void RegisterConfig(ContainerBuilder builder)
        {
            // Loads the custom config for the current slot id once per scope. The one instance
            // serves as Slot278Config, ISlot278Config and ILandingIconsConfig.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot278Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .AsSelf()
                .As<ISlot278Config>()
                .As<ILandingIconsConfig>()
                .InstancePerLifetimeScope();
            // The slot params are built from the same config instance and exposed as
            // IGraphicsSlotParams.
            builder.Register(c => PostConstructionFactory.Create(() => new Slot278SlotParams(c.Resolve<ISlot278Config>())))
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();
            // Each sub-config is exposed as its own service, but it is the object held by the
            // config. Resolving Slot278RespinConfig, for example, returns config.RespinConfig,
            // which is its default object if the JSON lacked that key.
            builder.Register(c => c.Resolve<ISlot278Config>().SlotSwitcherConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<ISlot278Config>().RespinConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<ISlot278Config>().ProgressConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<ISlot278Config>().JackpotConfig).InstancePerLifetimeScope();
        }

        private void RegisterReelEngine(ContainerBuilder builder)
        {
            // The default multi-engine reel engine component is bound to the config's regular
            // engine index.
            builder.Register(c => new MultiEngineDefaultReelEngineComponent(c.Resolve<ISlot278Config>().RegularEngineIndex))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot278ReelEngineOffsetCalculator>().As<IRhombusReelEngineOffsetCalculator>().InstancePerLifetimeScope();
            // The rhombus reel engine takes the per-reel heights and the regular engine index from
            // the config. It is exposed as ReelEngineComponentBase.
            builder.Register(c => new Slot278ReelEngineComponent(
                    c.Resolve<Game>(),
                    c.Resolve<IMultiEngineIconRenderObjects>(),
                    c.Resolve<IMultiIconModel>(),
                    c.Resolve<IMultiReelsConfigs>(),
                    c.Resolve<IMultiEngineIconEnumerators>(),
                    c.Resolve<IRhombusReelEngineOffsetCalculator>(),
                    c.Resolve<ISlot278Config>().RegularEngineReelsHeight,
                    c.Resolve<ISlot278Config>().RegularEngineIndex,
                    false))
                .As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();
            // Every ISpinRequestor resolved from this container comes wrapped in
            // MultiEngineDecoratorSpinRequestor.
            builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor>();
        }

        private void RegisterModeSwitcher(ContainerBuilder builder)
        {
            // Adapts this slot's switcher config to the switcher config type that the shared
            // switcher takes. Its FreeSpinsEngineIndex is filled from ReSpinsEngineIndex, so the
            // switcher's second engine here is the respins engine.
            builder.Register(c => new Slot277SlotSwitcherConfig
                {
                    RegularEngineIndex = c.Resolve<Slot278SlotSwitcherConfig>().RegularEngineIndex,
                    FreeSpinsEngineIndex = c.Resolve<Slot278SlotSwitcherConfig>().ReSpinsEngineIndex,
                    SlotObjectNamePattern = "slot_{0}"
                })
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot277SlotSwitcher>().InstancePerLifetimeScope();
            builder.RegisterType<Slot278BackgroundController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot278ModeSwitcherComponent>().InstancePerLifetimeScope();
        }

        private void RegisterDenomination(ContainerBuilder builder)
        {
            // The predicate is true only when the bet exceeds the denomination by more than 1e-5.
            // For example, bet 2.0 against denomination 1.0 gives true. Bet 1.000001 against 1.0
            // gives a difference of 0.000001, which is below the tolerance, so false. Equal values
            // also give false.
            builder.Register(c => new Slot268DenominationController((betValue, denominationValue) => betValue - denominationValue > 1e-5f))
                .AsSelf()
                .As<IDenominationController>()
                .InstancePerLifetimeScope();
            builder.RegisterType<VellaTixDenominationDataProvider>().As<IDenominationDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268DenominationInitComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot268DenominationStateComponent>().InstancePerLifetimeScope();
            // Registered here and resolved again in RegisterReSpins for the composite progress, so
            // denomination and progress share this one instance.
            builder.RegisterType<Slot278CurrentLevelProgressController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot278DenominationComponent>().InstancePerLifetimeScope();
        }

        private void RegisterJackpots(ContainerBuilder builder)
        {
            // One instance serves both as itself and as IJackpotDataProvider.
            builder.RegisterType<Slot278JackpotDataProviderComponent>().AsSelf().As<IJackpotDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<JackpotPanel<DefaultJackpotPanelItem>>().As<IJackpotPanel<DefaultJackpotPanelItem>>().InstancePerLifetimeScope();
            builder.RegisterType<Slot278JackpotComponent>().InstancePerLifetimeScope();
        }

        private void RegisterAverageBet(ContainerBuilder builder)
        {
            builder.RegisterType<Slot278AverageBetProvider>().As<IAverageBetDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot278AverageBetController>().As<IAverageBetController>().InstancePerLifetimeScope();
            // The recovery component receives the condition resolved from the provider under
            // IsAverageBetRecovery when it is constructed.
            builder.Register(c => new AverageBetRecoveryComponent(
                    c.Resolve<IAverageBetController>(),
                    c.Resolve<IEventAggregator>(),
                    c.Resolve<IConditionProvider>().GetCondition<ICondition>(Slot278ConditionConstants.IsAverageBetRecovery)))
                .InstancePerLifetimeScope();
        }

        private void RegisterAnticipation(ContainerBuilder builder)
        {
            // The factory's IReelSoundModel parameter is filled from the registration keyed
            // "RegularSounds" instead of the default one.
            builder.RegisterType<Slot278ReelAnticipatorFactory>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .As<IReelAnticipatorFactory>()
                .InstancePerLifetimeScope();
            builder.Register(c => new OnePerReelCalculator(c.Resolve<ISlot278Config>().AnticipationCalculatorConfig))
                .As<IAnticipatorCalculator>()
                .InstancePerLifetimeScope();
            // Anticipation watches the config's scatter icon ids, using the calculator registered
            // just above.
            builder.Register(c => new AnticipationController(
                    c.Resolve<ISlot278Config>().ScatterIconIds,
                    c.Resolve<IAnticipatorCalculator>(),
                    c.Resolve<IAnticipationProvider>()))
                .As<IAnticipationController>()
                .InstancePerLifetimeScope();
        }

        private void RegisterLanding(ContainerBuilder builder)
        {
            // Union drops duplicates. For example, scatter ids [10, 11] and cash icon ids [11, 12]
            // give [10, 11, 12].
            builder.Register(c => new LandedIconComponent(
                    c.Resolve<ISlot278Config>().ScatterIconIds.Union(c.Resolve<ISlot278Config>().CashIconsConfig.CashIconIds).ToList(),
                    "anim",
                    "anticipation"))
                .InstancePerLifetimeScope();
            // The landing animator is given only the scatter icon ids, not the cash icons.
            builder.Register(c => new BaseSingleLandingAnimationComponent<BaseLandingAnimator>(false, c.Resolve<ISlot278Config>().ScatterIconIds.ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
        }

        protected virtual void RegisterReSpins(ContainerBuilder builder)
        {
            builder.RegisterModule<Slot278StateMachineModule>();
            builder.RegisterModule<Slot278ReSpinsModule>();

            // the workers the re-spins module names and does not register
            builder.RegisterType<Slot278SlotStopWorker>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .WithParameter(new ResolvedParameter((p, c) => p.ParameterType == typeof(TelmeRia.Shared.Slot.Anticipation.Config.IAnticipationConfig),
                    (p, c) => c.Resolve<ISlot278Config>().AnticipationConfiguration))
                .Named<IWorker>("SlotStop")
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot278RegularBackgroundWorker>().Named<IWorker>("Background").InstancePerLifetimeScope();
            builder.RegisterType<Slot278SlotLockWorker>().Named<IWorker>("SlotLock").InstancePerLifetimeScope();

            // the global progress its "Progress" worker updates (level size 10: a guess), also in the Progress state
            builder.Register(c => new Slot278ProgressDataProvider(c.Resolve<IResponseProvider<SpinResponse>>(), 10, c.Resolve<Slot278ProgressConfig>().GlobalProgressId))
                .As<IProgressDataProvider<Slot278GlobalProgressData>>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot278GlobalProgressController>().InstancePerLifetimeScope();
            // The composite drives the global controller and the current-level controller,
            // resolved as the same per-scope instances used elsewhere.
            builder.Register(c => new CompositeSequenceProgress<Slot278GlobalProgressData>(c.Resolve<Slot278GlobalProgressController>(), c.Resolve<Slot278CurrentLevelProgressController>()))
                .As<IProgress<Slot278GlobalProgressData>>()
                .InstancePerLifetimeScope();
            builder.RegisterType<ProgressController<Slot278GlobalProgressData>>().As<IProgressController>().InstancePerLifetimeScope();
            // ResolveNamed throws if no IWorker is registered under "Progress" in the scope. The
            // named worker is tied to the Progress state of the state machine.
            builder.Register(c => new WorkerStateMachineController(c.ResolveNamed<IWorker>("Progress"), c.Resolve<IStageHolder>(), Slot278StateMachineStates.Progress))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }
    }
}
