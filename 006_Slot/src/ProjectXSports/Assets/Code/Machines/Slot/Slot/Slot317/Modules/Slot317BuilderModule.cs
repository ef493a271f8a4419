/*
 * Autofac module that wires slot 317 into the container on top of the multi-engine base module. It
 * pulls in shared and slot-specific sub-modules, exposes the sections of one per-scope
 * Slot317Config as separate services, and binds slot-specific types over the base service types.
 * Most registrations are InstancePerLifetimeScope, so every consumer within one scope shares one
 * instance. Action providers are registered under string names and handed to the animation
 * components by matching those names. Sound models are pulled by key at the same step. Lambda
 * registrations run only at resolve time, so the order of the Register calls inside Load does not
 * limit which services the lambdas may resolve.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot211.ChangeBet;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Slot.Slot.Slot280.ReelsEngine;
using TelmeRia.Slot.Slot.Slot286.CashIcons;
using TelmeRia.Slot.Slot.Slot305.Anticipation;
using TelmeRia.Slot.Slot.Slot305.Config;
using TelmeRia.Slot.Slot.Slot305.Sounds;
using TelmeRia.Slot.Slot.Slot317.ActionProviders.FreeSpins;
using TelmeRia.Slot.Slot.Slot317.ActionProviders.Regular;
using TelmeRia.Slot.Slot.Slot317.Animations;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Slot.Slot317.Conditions;
using TelmeRia.Slot.Slot.Slot317.Footer;
using TelmeRia.Slot.Slot.Slot317.HoldScat;
using TelmeRia.Slot.Slot.Slot317.IconEnumerator;
using TelmeRia.Slot.Slot.Slot317.SlotSwitcher;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot252;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot317.Modules
{
    /// <summary>
    /// Composition root for slot 317. Derived modules can replace the jackpot wiring through
    /// RegisterJackpotModule.
    /// </summary>
    public class Slot317BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Names shared by the Named registrations in RegisterActionProviders and the ForNamed
        /// parameters in RegisterAnimationComponents. A name that differs on either side leaves the
        /// animation component without a matching provider.
        /// </summary>
        private class ActionProviders
        {
            public const string StartRegularSpin = "StartRegularSpin";
            public const string StartFreeSpin = "StartFreeSpin";
            public const string Scatter = "Scatter";
        }

        protected override void Load(ContainerBuilder builder)
        {
            // Runs the base registrations first. In Autofac, when a service is registered several
            // times, a single resolve returns the last registration. The overrides below therefore
            // replace the base defaults for DefaultIconModelComponent, ReelEngineComponentBase and
            // other services.
            base.Load(builder);

            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<AnticipationModule>();

            builder.RegisterModule<Slot317StateMachineModule>();
            builder.RegisterModule<Slot317BaseGameModule>();
            builder.RegisterModule<Slot317FreeSpinsModule>();
            builder.RegisterModule<Slot317ReSpinsConfigurationModule>();
            builder.RegisterModule<Slot317HoldScatConfigurationModule>();

            // Virtual so that a subclass can register a different jackpot module while keeping the
            // rest of Load.
            RegisterJackpotModule(builder);

            builder.RegisterType<Slot317SlotParams>().InstancePerLifetimeScope();
            // IGraphicsSlotParams is not bound to the type directly. It is produced by
            // PostConstructionFactory.Create, which receives a delegate that resolves the scoped
            // Slot317SlotParams registered on the line above.
            builder.Register(c => PostConstructionFactory.Create<Slot317SlotParams>(() => c.Resolve<Slot317SlotParams>())).As<IGraphicsSlotParams>().InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<StartSlotPopupComponentNew>().InstancePerLifetimeScope();
            builder.RegisterModule<TelmeRia.Shared.Popups.StartSlot.StartSlotPopupModule>();
            // Registers a second service for SpinGameLogicComponentListener;
            // RegisterAnimationComponents adds Slot317AutoSpinAnimationComponent under the same
            // service. A single resolve returns the later one, while resolving
            // IEnumerable<SpinGameLogicComponentListener> returns both.
            builder.RegisterType<AutoSpinAnimationComponent>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();
            builder.RegisterType<ConditionalRandomSlotSoundComponent>().InstancePerLifetimeScope();

            // Built by hand because the constructor takes plain values picked out of the config.
            // Slot317Config and the switcher config are resolved several times here, but each
            // resolve returns the same scoped instance.
            builder.Register(c =>
                new Slot317IconEnumeratorComponent(
                    c.Resolve<Slot317Config>().Icons.EmptyIconId,
                    c.Resolve<Slot317Config>().Icons.RegularIconsIds,
                    c.Resolve<ISlot252SlotSwitcherConfig>().RegularSlotMode,
                    c.Resolve<ISlot252SlotSwitcherConfig>().RespinSlotMode,
                    c.Resolve<ISlot252SlotSwitcherConfig>().RespinGiantReelSlotMode,
                    c.Resolve<Slot317Config>().BonusReel,
                    c.Resolve<ISlotSwitcherEngineConfig>()
                )
            ).As<IconEnumeratorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot317FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280TotalWinAnimationComponent>().As<TotalWinAnimationComponent>().As<ISlot280TotalWinAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280ReelEngineComponent>().As<ReelEngineComponentBase>().InstancePerLifetimeScope();

            // Receives the sticky and sticky-jackpot icon ids, the bonus reel section and both
            // response providers. The spin and start-game responses are therefore available to it
            // when it registers its conditions.
            builder.Register(c =>
                new Slot317ConditionRegistrar(
                    c.Resolve<Slot317Config>().Icons.StickyIconsIds,
                    c.Resolve<Slot317Config>().Icons.StickyJackpotIconsIds,
                    c.Resolve<Slot317Config>().BonusReel,
                    c.Resolve<IResponseProvider<SpinResponse>>(),
                    c.Resolve<IStartGameResponseProvider>()
                )
            ).As<IConditionRegistrar>().InstancePerLifetimeScope();

            builder.RegisterType<Slot317SlotSwitcherController>().As<ISlotSwitcherControllerWithModes>().InstancePerLifetimeScope();

            builder.RegisterType<Slot317InfoTooltipComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot305GameMusicController>().InstancePerLifetimeScope();

            // These helpers add further registrations and overrides. Because they run after
            // base.Load, they also win over any base registration of the same service.
            RegisterConfigs(builder);
            RegisterSpinRequestor(builder);
            RegisterAnimationComponents(builder);
            RegisterActionProviders(builder);
            RegisterCashIcons(builder);
            RegisterLandingAnimation(builder);
            RegisterAnticipation(builder);
            RegisterChangeBetWarning(builder);
        }

        /// <summary>
        /// Default jackpot wiring; overriding without calling base drops Slot317JackpotModule.
        /// </summary>
        protected virtual void RegisterJackpotModule(ContainerBuilder builder)
        {
            builder.RegisterModule<Slot317JackpotModule>();
        }

        private void RegisterConfigs(ContainerBuilder builder)
        {
            // The root config is loaded once per lifetime scope, keyed by the slot id held in
            // ICurrentSlotIdStorage when it is first resolved in that scope. Every section
            // registered below is read from this instance.
            builder
                .Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot317Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();
            // Each section is exposed as its own property type, so components can depend on a
            // section alone instead of on the whole Slot317Config.
            builder
                .Register(c => c.Resolve<Slot317Config>().Regular)
                .InstancePerLifetimeScope();
            builder
                .Register(c => c.Resolve<Slot317Config>().Respin)
                .InstancePerLifetimeScope();
            builder
                .Register(c => c.Resolve<Slot317Config>().Icons)
                .InstancePerLifetimeScope();
            // The generic argument makes the anticipation section available only as
            // IAnticipationConfig, not as its concrete type.
            builder
                .Register<IAnticipationConfig>(c => c.Resolve<Slot317Config>().Anticipation)
                .InstancePerLifetimeScope();
            builder
                .Register(c => c.Resolve<Slot317Config>().ScatterAnticipation)
                .InstancePerLifetimeScope();
            builder
                .Register(c => c.Resolve<Slot317Config>().StickyIcons)
                .InstancePerLifetimeScope();
            builder
                .Register(c => c.Resolve<Slot317Config>().BonusReel)
                .InstancePerLifetimeScope();
            // AsSelf is redundant with a lambda registration's default but keeps the concrete
            // jackpot section type explicit.
            builder
                .Register(c => c.Resolve<Slot317Config>().Jackpot)
                .AsSelf()
                .InstancePerLifetimeScope();

            // One switcher section serves three interfaces, so within a scope the switcher, engine
            // and modes-engine configs are the same object. This matters for GetModeEngineIndexes
            // in RegisterLandingAnimation, which reads RegularSlotMode from the same instance.
            builder
                .Register<ISlot252SlotSwitcherConfig>(c => c.Resolve<Slot317Config>().Switcher)
                .As<ISlot252SlotSwitcherConfig>()
                .As<ISlotSwitcherEngineConfig>()
                .As<ISlotSwitcherModesEngineConfig>()
                .InstancePerLifetimeScope();
        }

        private void RegisterSpinRequestor(ContainerBuilder builder)
        {
            // Spin requests for SpinResponse go through the multi-engine requestor.
            builder
                .RegisterType<MultiEngineSpinRequestor>()
                .As<ISpinRequestor<SpinResponse>>()
                .InstancePerLifetimeScope();
        }

        private void RegisterAnimationComponents(ContainerBuilder builder)
        {
            // WithParameter supplies only the ISlotActionProvider constructor parameter, taken
            // from the StartRegularSpin registration. Autofac resolves the other constructor
            // parameters normally.
            builder
                .RegisterType<Slot317RegularSpinAnimationComponent>()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.StartRegularSpin))
                .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            // The sound model is taken from the container by the key "FreeSpinsSounds". The start
            // provider is taken by the StartFreeSpin name.
            builder
                .RegisterType<Slot317FreeSpinsAnimationComponent>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"))
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.StartFreeSpin))
                .As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            // Scatter animation shares the free-spins sound key but receives the Scatter-named
            // provider, which is the scatter win-line provider registered in
            // RegisterActionProviders.
            builder
                .RegisterType<Slot317ScatterAnimationComponent>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("FreeSpinsSounds"))
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.Scatter))
                .As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope();

            // Slot-specific auto-spin listener; see the note on the other
            // SpinGameLogicComponentListener registration in Load.
            builder
                .RegisterType<Slot317AutoSpinAnimationComponent>()
                .As<SpinGameLogicComponentListener>()
                .InstancePerLifetimeScope();
        }

        private void RegisterActionProviders(ContainerBuilder builder)
        {
            // Three providers share ISlotActionProvider<WinLineActionType>. Consumers that take
            // the IEnumerable get all three, and a single resolve gets the free-spin scatter one
            // registered last. Each is given the "RegularSounds" sound model.
            builder
                .RegisterType<Slot317RegularWinLineActionProvider>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .As<ISlotActionProvider<WinLineActionType>>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot317FreeSpinWinLineActionProvider>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .As<ISlotActionProvider<WinLineActionType>>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot317FreeSpinScatterWinLineActionProvider>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .As<ISlotActionProvider<WinLineActionType>>()
                .InstancePerLifetimeScope();

            // Named registrations are reachable only by name, not as a plain ISlotActionProvider,
            // so they are used only where a ForNamed parameter asks for them.
            builder
                .RegisterType<Slot317StartRegularSpinActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.StartRegularSpin)
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot317StartFreeSpinActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.StartFreeSpin)
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot317ScatterWinLineActionProvider>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .Named<ISlotActionProvider>(ActionProviders.Scatter)
                .InstancePerLifetimeScope();
        }

        private void RegisterCashIcons(ContainerBuilder builder)
        {
            // The icon value provider from slot 286 serves as the cash icons controller.
            builder
                .RegisterType<Slot286IconsValueProvider>()
                .As<ICashIconsController>()
                .InstancePerLifetimeScope();

            // The cash icon id list is the sticky icon ids followed by the bonus reel cash icon
            // ids, with duplicates kept. For example, sticky [10, 11] and bonus [20] give [10, 11,
            // 20].
            builder
                .Register(c => new CashIconsComponent(
                    c.Resolve<ICashIconsController>(),
                    c.Resolve<Slot317IconsConfig>().StickyIconsIds.Concat(c.Resolve<Slot317BonusReelConfig>().CashIconsIds).ToList()
                ))
                .InstancePerLifetimeScope();
        }

        private void RegisterLandingAnimation(ContainerBuilder builder)
        {
            builder
                .RegisterType<CompositeLandingAnimatorComponent>()
                .InstancePerLifetimeScope();

            // Only the scatter icon id is passed, along with the literal strings "anim" and an
            // array holding "anticipation".
            builder
                .Register(c => new LandedIconComponent(new List<int>() { c.Resolve<Slot317IconsConfig>().ScatterIconId }, "anim", new string[] { "anticipation" }))
                .InstancePerLifetimeScope();

            builder
                .Register(c =>
                {
                    // Built for the engine indexes of the regular slot mode only. The remaining
                    // arguments are literals passed positionally: false, 3, an array of five ones,
                    // and an array holding the scatter icon id.
                    return new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                        c.Resolve<ISlotSwitcherModesEngineConfig>().GetModeEngineIndexes(c.Resolve<ISlotSwitcherModesEngineConfig>().RegularSlotMode),
                        false,
                        3,
                        new int[] { 1, 1, 1, 1, 1 },
                        new int[] { c.Resolve<Slot317IconsConfig>().ScatterIconId }
                    );
                })
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
        }

        private void RegisterAnticipation(ContainerBuilder builder)
        {
            builder.RegisterType<AnticipationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnticipationProvider>().As<IAnticipationProvider>().InstancePerLifetimeScope();
            builder.RegisterType<OnePerReelCalculator>().As<IAnticipatorCalculator>().InstancePerLifetimeScope();
            // The ResolvedParameter matches any constructor parameter whose declared type is
            // exactly IList<int>. It builds a new list holding the scatter id on each resolve. A
            // parameter typed List<int> or IEnumerable<int> would not match.
            builder
                .RegisterType<AnticipationController>()
                .WithParameter(
                    new ResolvedParameter(
                        (p, c) => p.ParameterType == typeof(IList<int>),
                        (p, c) => new List<int>() { c.Resolve<Slot317IconsConfig>().ScatterIconId }
                    )
                )
                .As<IAnticipationController>()
                .InstancePerLifetimeScope();

            // Same IList<int> matching as for AnticipationController. The factory gets its own
            // list instance, also holding only the scatter id.
            builder
                .RegisterType<Slot305AnticipatorFactory>()
                .WithParameter(
                    new ResolvedParameter(
                        (p, c) => p.ParameterType == typeof(IList<int>),
                        (p, c) => new List<int>() { c.Resolve<Slot317IconsConfig>().ScatterIconId }
                    )
                )
                .As<IReelAnticipatorFactory>()
                .InstancePerLifetimeScope();
        }

        private void RegisterChangeBetWarning(ContainerBuilder builder)
        {
            // The generic footer component, closed over Slot317Footer, replaces the base
            // FooterComponent.
            builder
                .RegisterType<Slot317FooterComponent<Slot317Footer>>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot317ChangeBetPopupController>().As<ISlot317ChangeBetPopupController>().InstancePerLifetimeScope();
            // No lifetime is given, so each resolve creates a new controller. ExternallyOwned
            // stops the container from disposing it when the scope ends, so whoever resolves it
            // owns its disposal.
            builder.RegisterType<ChangeBetPopupController>().ExternallyOwned();
        }
    }
}
