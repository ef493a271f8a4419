/*
 * Builds the Autofac container for slot 393 on top of the multi-engine base module, reusing slot
 * 367's features, configs, providers and workers along with parts from other slots. Load runs the
 * base registrations first and adds the shared popup, Maas and Slot367 modules. It then calls
 * helpers for configs, providers, reel engine, landing animators, decorators, anticipation, icon
 * order, footer, action providers, workers, transitions and sounds. Names tie three layers
 * together: workers are built from named action providers and named workers, and each transition
 * controller binds one named worker to one state-machine transition. Most registrations keep one
 * instance per lifetime scope.
 */
using TelmeRia.Shared.BootstrapperModules;
using Autofac;
using Autofac.Core;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot367.Configs;
using Slots.Common;
using ApiCommunication;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Actions;
using Monosyne.Utils.Core.Service;
using TelmeRia.Slot.Scene;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.Common.Environment;

namespace TelmeRia.Slot.Slot.Slot393
{
    public class Slot393MaasBuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The base registrations come first, so any later registration here of the same
            // service becomes the default that Autofac returns for a single resolve.
            base.Load(builder);
            
            builder.RegisterModule<Shared.Popups.StartSlot.StartSlotPopupModule>();
            builder.RegisterModule<Shared.Popups.Paytable.PaytableModule>();
            // ExternallyOwned tells Autofac never to dispose this controller. No lifetime is set,
            // so Autofac's default applies and each resolve builds a new instance.
            builder.RegisterType<Shared.Popups.Paytable.DynamicPaytablePopupWithCloseSoundController<Shared.Popups.Paytable.DynamicPaytablePopupWithArrowSounds>>()
                .As<Shared.Popups.Paytable.PaytablePopupController>()
                .ExternallyOwned();
            // As with the paytable controller, this is externally owned and has the default
            // per-resolve lifetime.
            builder.RegisterType<Slot.Slot354.StartSlot.Slot354ShowStartSlotPopupController>().As<Shared.Popups.StartSlot.ShowStartSlotPopupController>().ExternallyOwned();
            // The slot 278 validator at the end of Load is registered for the same interface.
            // Autofac returns the last registration for a single resolve, so that one wins there,
            // while a resolve of all validators returns both.
            builder.RegisterType<Slot277.StartPopup.Slot277StartSlotPopupValidator>().As<Shared.Popups.StartSlot.IStartSlotPopupValidator>().InstancePerLifetimeScope();
            
            // These modules bring in shared Maas slot services and slot 367's Maas registrations.
            // The Slot367 types used below rely on them being in the same container.
            builder.RegisterModule<Shared.Maas.Modules.MaasCommonSlotBuilderModule>();
            builder.RegisterModule<Slot.Slot367.Module.Slot367MaasModule>();

            // Built by lambda because the constructor takes a literal string next to the resolved
            // touch-area provider. Autofac cannot supply that string by type.
            builder.Register(c => new Shared.Slot.Components.InfoTooltip.InfoTooltipComponent(c.Resolve<Shared.Slot.CheatArea.AreaHolder.ITouchAreaProvider>(), "tooltip_btn")).InstancePerLifetimeScope();
            
            builder.RegisterType<Slot.Slot367.Conditions.Slot367ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            builder.RegisterModule<Slot.Slot367.Module.Slot367StateMachineModule>();
            builder.RegisterModule<Slot.Slot367.Module.Slot367FreeSpinsModule>();
            builder.RegisterModule<Slot.Slot367.Module.Slot367FakeReelsModule>();
            // The respins and jackpot modules are both constructed with the same string argument.
            builder.RegisterModule(new Slot.Slot367.Module.Slot367ReSpinsModule("Slot393MegaJackpot"));
            builder.RegisterModule(new Slot.Slot367.Module.Slot367JackpotModule("Slot393MegaJackpot"));
            
            // The helpers only add registrations, and every lambda resolves its dependencies when
            // it is itself resolved. Their order matters only where two helpers register the same
            // service, in which case the later one becomes the default.
            RegisterConfiguration(builder);
            
            RegisterProviders(builder);
            
            RegisterReelEngine(builder);
            
            RegisterLandingAnimators(builder);

            RegisterDecorators(builder);

            RegisterAnticipation(builder);
            
            RegisterIconOrdering(builder);
            
            RegisterFooter(builder);
            
            RegisterActionProviders(builder);
            
            RegisterWorkers(builder);
            
            RegisterTransitions(builder);
            
            RegisterSounds(builder);
            
            builder.RegisterType<Components.RunnerComponentsLauncherComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Shared.Slot.EnvironmentComponents.UpdateComponent>().InstancePerLifetimeScope();
            
            // Replaces the plain centering component with the layout variant for anything that
            // asks for SlotCenteringComponent.
            builder.RegisterType<Components.SlotCenteringComponentLayout>().As<Components.SlotCenteringComponent>().InstancePerLifetimeScope();

            // Anything that asks for DefaultIconModelComponent gets the multi-engine icon model
            // instead.
            builder.RegisterType<Shared.Slot.MultiEngine.IconModel.MultiEngineRightIconModelWithoutRecreationComponent>()
                .As<EnvironmentComponents.DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            // Built by lambda to pass the literal node names next to the resolved event
            // aggregator.
            builder.Register(c => new Slot.Slot367.Components.Slot367CustomBackgroundComponent(c.Resolve<IEventAggregator>(), "background", "bg0", "bg1", "bg2")).InstancePerLifetimeScope();

            builder.RegisterType<Shared.Slot.AsyncCommunication.Components.LevelExperienceComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot.Slot367.FreeSpins.Slot367TotalWinAnimationComponentNew>().As<SlotCommon.TotalWinAnimationComponentNew>().InstancePerLifetimeScope();

            builder.RegisterType<Slot.Slot354.Listener.Slot354SpinGameLogicComponentListener>().As<Shared.Slot.SlotCommon.SpinGameLogicComponentListener>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot273.Icons.Slot273IconsSwitcher>().InstancePerLifetimeScope();
            // Registered after the slot 277 validator, so this one is the default single resolve
            // of IStartSlotPopupValidator.
            builder.RegisterType<Slot278.Slot278StartSlotPopupValidator>().As<Shared.Popups.StartSlot.IStartSlotPopupValidator>().InstancePerLifetimeScope();
        }

        private void RegisterActionProviders(ContainerBuilder builder)
        {
            // The precog controller takes Probability and WinMultiplier as plain values. Both come
            // from the same per-scope Slot367PrecogConfig instance registered in
            // RegisterConfiguration, and they are read once, when the controller is built.
            builder.Register(c => new Slot.Slot367.Features.Slot367PrecogController(
                c.Resolve<ISlotSceneProvider>(),
                c.Resolve<IResponseProvider<SpinResponse>>(),
                c.Resolve<IConditionProvider>(),
                c.Resolve<GameFeatureManager>(),
                c.Resolve<Slot367PrecogConfig>().Probability,
                c.Resolve<Slot367PrecogConfig>().WinMultiplier))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot.Slot367.Features.Slot367TrailController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot367.Features.Slot367PotController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot367.Features.Slot367LionsController>().InstancePerLifetimeScope();

            // Autofac treats a name as a string key, so RegisterWorkers can find this provider
            // with ForKeyed("StartRegularSpin"). The WithParameter call injects the sound model
            // registered under the name "RegularSounds".
            builder.RegisterType<Slot.Slot367.ActionProviders.Slot367StartRegularSpinActionProvider>()
                .Named<ISlotActionProvider>("StartRegularSpin")
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();
            
            // The same stop provider is registered twice under one name. Each copy is keyed by a
            // spin type and gets its own sound set. SlotStop uses the SpinType.Regular key, and a
            // plain named resolve of "RegularStopActionProvider" returns the later, free-spin
            // copy.
            builder.RegisterType<Slot.Slot367.ActionProviders.Slot367RegularStopActionProvider>()
                .Named<ISlotActionProvider>("RegularStopActionProvider")
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .Keyed<ISlotActionProvider>(Shared.Slot.Config.NRE.SpinType.Regular);
            builder.RegisterType<Slot.Slot367.ActionProviders.Slot367RegularStopActionProvider>()
                .Named<ISlotActionProvider>("RegularStopActionProvider")
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .Keyed<ISlotActionProvider>(Shared.Slot.Config.NRE.SpinType.FreeSpin);
            
            // The unnamed registration is the default ISlotActionProvider<WinLineActionType> and
            // uses regular sounds.
            builder.RegisterType<Slot.Slot367.ActionProviders.Slot367RegularSpinNoWinLineActionProvider>()
                .As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();
            // The free-spin variant is reached only by its name or the SpinType.FreeSpin key. It
            // is not the default, because the registration above is unnamed and this one adds only
            // name and key services.
            builder.RegisterType<Slot.Slot367.ActionProviders.Slot367RegularSpinNoWinLineActionProvider>()
                .Named<ISlotActionProvider<WinLineActionType>>("RegularStopActionProvider")
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .Keyed<ISlotActionProvider<WinLineActionType>>(Shared.Slot.Config.NRE.SpinType.FreeSpin);
            
            // The same start provider as StartRegularSpin, built with free-spin sounds and placed
            // under the name "StartFreeSpin".
            builder.RegisterType<Slot.Slot367.ActionProviders.Slot367StartRegularSpinActionProvider>()
                .Named<ISlotActionProvider>("StartFreeSpin")
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// Builds named workers and composes them. Composite lambdas resolve their parts by name
        /// only when the composite itself is resolved. Every name they use therefore has to be
        /// present in the container by then, wherever it was registered.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            // ForKeyed finds the provider registered with Named("StartRegularSpin"), because names
            // are string keys in Autofac.
            builder.RegisterType<SlotActionWorker>()
                .Named<IWorker>("SlotStart")
                .WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>("StartRegularSpin"))
                .InstancePerLifetimeScope();
            
            // Bound to the Regular-keyed stop provider, so it uses regular sounds.
            // RegisterTransitions attaches this single worker to every MakeRequest-to-Stop
            // transition, including the free-spin one.
            builder.RegisterType<Slot.Slot354.Animations.Workers.Slot354SlotStopWorker>()
                .Named<IWorker>("SlotStop")
                .WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>(Shared.Slot.Config.NRE.SpinType.Regular))
                .InstancePerLifetimeScope();
            
            // The named registration and the plain one below are separate registrations. Within a
            // scope they give two different instances: one for the composite and one for anything
            // that resolves the concrete type.
            builder.RegisterType<Slot.Slot355.Animations.Workers.Slot355WinLinesWorker>()
                .Named<IWorker>("WinLinesAnimationWorker")
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot355.Animations.Workers.Slot355WinLinesWorker>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot.Slot367.Workers.Slot367ProgressionWorker>()
                .Named<IWorker>("ProgressionWorker")
                .InstancePerLifetimeScope();
            // The restore variant runs on InitGame-to-Idle and on free-spin recovery, where
            // progression is rebuilt without a spin.
            builder.RegisterType<Slot.Slot367.Workers.Slot367ProgressionRestoreWorker>()
                .Named<IWorker>("ProgressionRestoreWorker")
                .InstancePerLifetimeScope();
            
            // Wraps progression and win lines into one parallel composite worker. Every transition
            // that ends a spin with a result uses it.
            builder.Register(c => new CompositeParallelWorker(
                    c.ResolveNamed<IWorker>("ProgressionWorker"),
                    c.ResolveNamed<IWorker>("WinLinesAnimationWorker")
                ))
                .Named<IWorker>("ProgressionWinlineWorker")
                .InstancePerLifetimeScope();
            
            // Registered by name only, so it is reached through EndFreeSpinsCompositeWorker.
            builder.RegisterType<Slot.Slot367.Workers.Slot367FreeSpinsEndWorker>().Named<IWorker>("FreeSpinsEndWorker").InstancePerLifetimeScope();
            
            // Passes the trigger popup and then the indicator, in that order, to a sequence
            // worker. RegisterTransitions attaches it to the Scatter state.
            builder.Register(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>("Popup_TriggerFreeSpins_ShowPopup"), 
                    c.ResolveNamed<IWorker>("Indicator_Show")
                    ))
                .Named<IWorker>("BeginFreeSpinsCompositeWorker")
                .InstancePerLifetimeScope();
            
            // Recovery first restores progression and then shows the indicator. It pairs with
            // InitGame-to-FreeSpinRecovery.
            builder.Register(c => new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>("ProgressionRestoreWorker"), 
                    c.ResolveNamed<IWorker>("Indicator_Show")
                    ))
                .Named<IWorker>("FreeSpinRecoveryWorker")
                .InstancePerLifetimeScope();
            
            // Ending free spins passes progression, the end popup and FreeSpinsEndWorker, in that
            // order, to a sequence worker. It is shared by Stop-to-EndOfFreeSpins and
            // EndOfRespins-to-EndOfFreeSpins.
            builder.Register(c => new CompositeSequenceWorker(
                c.ResolveNamed<IWorker>("ProgressionWorker"),
                c.ResolveNamed<IWorker>("Popup_EndFreeSpins_ShowPopup"),
                c.ResolveNamed<IWorker>("FreeSpinsEndWorker")
            ))
                .Named<IWorker>("EndFreeSpinsCompositeWorker")
                .InstancePerLifetimeScope();
        }
        
        /// <summary>
        /// Each WorkerTransitionController pairs one named worker with a TransitionIndex built from
        /// a transition type and its from- and to-state names. MakeRequest-to-Stop appears four
        /// times, with the regular, scatter, begin-respins and free-spin transition types. The type
        /// is what tells those registrations apart. All of them add to ITransitionController rather
        /// than replacing one another.
        /// </summary>
        private void RegisterTransitions(ContainerBuilder builder)
        {
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStart"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Core.BaseGame.GameStateMachine.Transitions.IdleToMakeRequest>("Idle", "MakeRequest")))
                .InstancePerLifetimeScope();
            
            // Ordinary spin: the response arrives and the reels stop through SlotStop.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Core.BaseGame.GameStateMachine.Transitions.MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Core.BaseGame.GameStateMachine.Transitions.MakeRequestToStopScatter<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            // Showing progression and win lines on RegularSpin-to-Idle, Stop-to-Scatter and
            // Stop-to-FreeSpin keeps the win presentation the same whichever state follows the
            // stop.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ProgressionWinlineWorker"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Core.BaseGame.GameStateMachine.Transitions.RegularSpinToIdle<SpinResponse>>("RegularSpin", "Idle")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ProgressionWinlineWorker"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Core.BaseGame.GameStateMachine.Transitions.StopToScatter<SpinResponse>>("Stop", "Scatter")))
                .InstancePerLifetimeScope();
            
            // On game start straight to Idle, progression is only restored, with no win-line
            // worker.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ProgressionRestoreWorker"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Core.BaseGame.GameStateMachine.Transitions.InitToIdle<SpinResponse>>("InitGame", "Idle")))
                .InstancePerLifetimeScope();
            
            // The begin-respins transition type comes from the RespinsSlot namespace and not from
            // the base game transitions. Its stop still uses the same SlotStop worker.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<RespinsSlot.Transitions.MakeRequestToStopBeginRespins<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ProgressionWinlineWorker"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Core.BaseGame.GameStateMachine.Transitions.StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("EndFreeSpinsCompositeWorker"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Core.BaseGame.GameStateMachine.Transitions.StopToEndFreeSpin<SpinResponse>>("Stop", "EndOfFreeSpins")))
                .InstancePerLifetimeScope();
            
            // A conditional response transition from EndOfRespins reuses the end-of-free-spins
            // sequence, so respins that finish inside free spins close them the same way.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("EndFreeSpinsCompositeWorker"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Core.BaseGame.GameStateMachine.Transitions.Infra.ConditionalResponseTransition<SpinResponse>>("EndOfRespins", "EndOfFreeSpins")))
                .InstancePerLifetimeScope();
            
            // This is bound to a state rather than a transition: entering "Scatter" runs the
            // begin-free-spins sequence of trigger popup and indicator.
            builder.RegisterType<WorkerStateMachineController>()
                .As<Shared.Slot.SlotCommon.GameStateMachine.State.IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("BeginFreeSpinsCompositeWorker"))
                .WithParameter(TypedParameter.From("Scatter"))
                .InstancePerLifetimeScope();

            // Free-spin stops use SlotStop too, and SlotStop holds the Regular-keyed stop
            // provider.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Core.BaseGame.GameStateMachine.Transitions.MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
            
            // Scatter-to-FreeSpin and InitGame-to-Scatter both run only Indicator_Show. That
            // worker's registration is not made here, so it must already be in the container when
            // these controllers are resolved.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("Indicator_Show"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Core.BaseGame.GameStateMachine.Transitions.ScatterToFreeSpin<SpinResponse>>("Scatter", "FreeSpin")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("Indicator_Show"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Core.BaseGame.GameStateMachine.Transitions.InitToScatter<SpinResponse>>("InitGame", "Scatter")))
                .InstancePerLifetimeScope();
            
            // A game started in the middle of free spins goes through the recovery sequence of
            // restore and indicator, not the begin popup.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("FreeSpinRecoveryWorker"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Core.BaseGame.GameStateMachine.Transitions.InitToFreeSpinRecovery<SpinResponse>>("InitGame", "FreeSpinRecovery")))
                .InstancePerLifetimeScope();
        }

        private void RegisterFooter(ContainerBuilder builder)
        {
            // Both footer pieces come from other slots, 354 and 367, and are mapped onto the
            // shared footer types.
            builder.RegisterType<Slot.Slot354.Features.FreeSpins.Slot354FooterEventSenderComponent>().As<Shared.Slot.SlotEventSenders.FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot367.Footer.Slot367FooterComponent>().As<Footer.FooterComponent>().InstancePerLifetimeScope();
        }
        
        private void RegisterIconOrdering(ContainerBuilder builder)
        {
            // Built by lambda so the priority icon ids are read from the per-scope
            // Slot367IconsConfig when the component is built.
            builder.Register(c => new MultiEngine.MultiEngineIconsDrawOrderComponent(c.Resolve<Slot367.Configs.Slot367IconsConfig>().PriorityIconIds))
                .InstancePerLifetimeScope();
        }

        private void RegisterAnticipation(ContainerBuilder builder)
        {
            // ContinuousCalculator is the only IAnticipatorCalculator registered here, so it is
            // what anticipation uses.
            builder.RegisterType<AnticipationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnticipationProvider>().As<IAnticipationProvider>().InstancePerLifetimeScope();
            builder.RegisterType<ContinuousCalculator>().As<IAnticipatorCalculator>().InstancePerLifetimeScope();

            // The ResolvedParameter matches any constructor parameter typed IList<int> and fills
            // it with the free-spins icon list. Anticipation is therefore driven by those icons
            // and not by any other list of ints.
            builder.RegisterType<AnticipationController>()
                .WithParameter(new ResolvedParameter((p, c) => p.ParameterType == typeof(IList<int>),
                    (p, c) => c.Resolve<Slot367IconsConfig>().FreeSpinsIcons))
                .As<IAnticipationController>()
                .InstancePerLifetimeScope();

            // The anticipator factory gets the same free-spins icon list through the same type
            // match.
            builder.RegisterType<Slot.Slot367.Anticipation.Slot367AnticipatorFactory>()
                .WithParameter(new ResolvedParameter((p, c) => p.ParameterType == typeof(IList<int>),
                    (p, c) => c.Resolve<Slot367IconsConfig>().FreeSpinsIcons))
                .As<Shared.Slot.Anticipation.ReelAnticipator.IReelAnticipatorFactory>()
                .InstancePerLifetimeScope();
        }
        
        private void RegisterSounds(ContainerBuilder builder)
        {
            // Built by lambda because the component takes literal sound names next to the state
            // listener.
            builder.Register(c => new Shared.Slot.SlotCommon.AutoSpinsFreeSpinsSoundComponent(
                c.Resolve<SlotStateListenerComponent>(),
                "reels_spin_2",
                "reels_spin_1",
                "reels_spin_3")).InstancePerLifetimeScope();
        }

        private void RegisterDecorators(ContainerBuilder builder)
        {
            // Every resolve of ISpinRequestor<SpinResponse> returns the multi-engine decorator
            // wrapping whatever implementation is registered. Callers never get the inner
            // requestor directly.
            builder.RegisterDecorator<Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor.MultiEngineDecoratorSpinRequestor, Core.BaseGame.GameStateMachine.ISpinRequestor<SpinResponse>>();
        }

        private void RegisterLandingAnimators(ContainerBuilder builder)
        {
            // Union merges the free-spins and wild icon ids and drops duplicates. For example,
            // free spins [10, 11] and wilds [11, 12] give [10, 11, 12].
            builder.Register(c => new Components.LandingAnimator.LandedIconComponent(
                new List<int>()
                    .Union(c.Resolve<Slot367IconsConfig>().FreeSpinsIcons)
                    .Union(c.Resolve<Slot367IconsConfig>().WildIcons).ToList(), "anim", new[] { "anticipation", "transition" })
            ).InstancePerLifetimeScope();

            // This free-spins icon animator and the wild icon animator below are both added as
            // ILandingAnimator. A resolve of all animators gets both, while a single resolve gets
            // the wild one, which is registered last.
            builder.Register(c => new Slot367.Landing.Slot367LandingAnimationComponent(
                    new List<int> {0},
                    true,
                    3,
                    new[] { 0, 4, 5, 4, 0 },
                    c.Resolve<Slot367IconsConfig>().FreeSpinsIcons.ToArray()
                )).As<Components.LandingAnimator.ILandingAnimator>().InstancePerLifetimeScope();
            builder.Register(c => new Components.LandingAnimator.ParametricLandingAnimationComponent<Components.LandingAnimator.ParametricLandingAnimator>(
                    new List<int> { 0 },
                    true,
                    1,
                    new [] {3, 4, 5, 4, 3},
                    c.Resolve<Slot367IconsConfig>().WildIcons.ToArray()
                )).As<Components.LandingAnimator.ILandingAnimator>().InstancePerLifetimeScope();
            // Registered as its own type; its constructor is what pulls in the animators.
            builder.RegisterType<Slot367.Landing.Slot367CompositeLandingAnimatorComponentWithoutDelay>().InstancePerLifetimeScope();
        }
        
        private void RegisterConfiguration(ContainerBuilder builder)
        {
            builder.RegisterType<Slot.Slot367.Configs.Slot367ParamsConfig>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot367.Configs.Slot367PrecogConfig>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot367.Configs.Slot367ProgressionConfig>().InstancePerLifetimeScope();
            
            // Slot367MainConfig is loaded through LoadCustomConfig with the current slot id. It is
            // built once per lifetime scope, and every sub-config below is read from that one
            // instance.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot.Slot367.Configs.Slot367MainConfig>(c.Resolve<Shared.Slot.ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();
            // OnActivated calls PostConstruction right after Autofac builds the params object,
            // once per scope, before any consumer gets it.
            builder.RegisterType<Slot.Slot367.Slot367SlotParams>()
                .As<SlotCommon.IGraphicsSlotParams>()
                .InstancePerLifetimeScope()
                .OnActivated(h => h.Instance.PostConstruction());
            builder.Register(c => c.Resolve<Slot.Slot367.Configs.Slot367MainConfig>().Icons).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot.Slot367.Configs.Slot367MainConfig>().ReelsHeight).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot.Slot367.Configs.Slot367MainConfig>().AnticipationConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot.Slot367.Configs.Slot367MainConfig>().AnticipationConfig.AnticipationCalculatorConfig).InstancePerLifetimeScope();
            // This registration exposes the nested anticipation configuration only through
            // IAnticipationConfig, unlike the two entries above it, which are registered as their
            // own types.
            builder.Register(c => c.Resolve<Slot.Slot367.Configs.Slot367MainConfig>().AnticipationConfig.AnticipationConfiguration).As<Shared.Slot.Anticipation.Config.IAnticipationConfig>().InstancePerLifetimeScope();
            // AsSelf together with an interface lets the same object be resolved either by its
            // concrete config type or by IDefaultSwitcherConfig.
            builder.Register(c => c.Resolve<Slot.Slot367.Configs.Slot367MainConfig>().SwitcherConfig).AsSelf().As<IDefaultSwitcherConfig>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot.Slot367.Configs.Slot367MainConfig>().RespinsFakeReelsConfig).AsSelf().As<Shared.Slot.FakeReels.Respins.IRespinsFakeReelsConfig>().InstancePerLifetimeScope();
        }
        
        private void RegisterReelEngine(ContainerBuilder builder)
        {
            // SingleInstance makes the lambda run once. The same multi-reel engine is then
            // returned as IUpdatable for the container's life, not once per scope.
            builder.Register(c => c.Resolve<Shared.Slot.MultiEngine.IMultiReelEngine>()).As<IUpdatable>().SingleInstance();
            
            builder.RegisterType<MultiEngine.MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot143.Slot143ReelEngineOffsetCalculator>().As<IRhombusReelEngineOffsetCalculator>().InstancePerLifetimeScope();
            // Built by lambda so the reel height from Slot367MainConfig and a literal 0 can be
            // passed next to the resolved multi-engine render objects, icon model, reel configs,
            // icon enumerators and offset calculator.
            builder.Register(c => new Slot.Slot321.ReelEngine.Slot321ReelEngineComponent(
                c.Resolve<Monosyne.Game>(),
                c.Resolve<Shared.Slot.EnvironmentComponents.Decorators.IMultiEngineIconRenderObjects>(),
                c.Resolve<Shared.Slot.EnvironmentComponents.Decorators.IMultiIconModel>(),
                c.Resolve<Shared.Slot.EnvironmentComponents.Decorators.IMultiReelsConfigs>(),
                c.Resolve<Shared.Slot.EnvironmentComponents.Decorators.IMultiEngineIconEnumerators>(),
                c.Resolve<IRhombusReelEngineOffsetCalculator>(),
                c.Resolve<Slot.Slot367.Configs.Slot367MainConfig>().ReelsHeight, 0)
            ).As<Shared.Slot.EnvironmentComponents.ReelEngineComponentBase>().InstancePerLifetimeScope();
            // Registered both as its own type and as IRhombusReelEngine, so either request returns
            // the same per-scope decorator.
            builder.RegisterType<Shared.Slot.EnvironmentComponents.Decorators.RhombusReelEngineDecoratorComponent>().AsSelf().As<IRhombusReelEngine>().InstancePerLifetimeScope();
        }

        private void RegisterProviders(ContainerBuilder builder)
        {
            // The provider registrar is the one IProviderRegistrar added here. The start-game,
            // spin, free-spin, progression and respin providers below are registered as concrete
            // types or their own interfaces.
            builder.RegisterType<Slot.Slot367.Providers.Slot367MaasProviderRegistrar>().As<ReelNetAPI.IProviderRegistrar>().InstancePerLifetimeScope();
            
            //StartGame
            builder.RegisterType<Slot.Slot367.Providers.StartGame.Slot367StartGameRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot367.Providers.StartGame.Slot367StartGameResponseProvider>().InstancePerLifetimeScope();
            
            //Spin
            builder.RegisterType<Slot.Slot367.Providers.Spin.Slot367MaasSpinResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot367.Providers.Spin.Slot367MaasSpinRouteProvider>().InstancePerLifetimeScope();
            
            //FreeSpin
            builder.RegisterType<Slot.Slot367.Providers.FreeSpins.Slot367MaasFreeSpinRouteProvider>().InstancePerLifetimeScope();
            
            //MultiEngine
            builder.RegisterType<Slot.Slot367.Api.ApiService.Slot367MaasRequestDtoConfiguration>().As<Shared.Maas.Request.DtoConfiguration.IMaasRequestDtoConfiguration>().SingleInstance();

            //Progression
            builder.RegisterType<Slot.Slot367.Providers.Slot367MaasProgressProvider>().As<Slot.Slot367.Providers.ISlot367MaasProgressProvider>().InstancePerLifetimeScope();
            
            //ReSpins
            builder.RegisterType<Slot.Slot367.Providers.Respins.Slot367PositionsProvider>().As<Slot.Slot367.Providers.Respins.ISlot367PositionsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot367.Providers.Respins.Slot367ScatValuesProvider>().As<Slot.Slot367.Providers.Respins.ISlot367ScatValuesProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot367.Providers.Respins.Slot367BoostIconsProvider>().As<Slot.Slot367.Providers.Respins.ISlot367BoostIconsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot367.Providers.Respins.Slot367BoostIconsConverter>().As<Slot.Slot367.Providers.Respins.ISlot367BoostIconsConverter>().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot367.Providers.Respins.Slot367BoostUpgradesProvider>().As<Slot.Slot367.Providers.Respins.ISlot367BoostUpgradesProvider>().InstancePerLifetimeScope();
            // The respin route provider is registered by its concrete type, while the other respin
            // helpers in this group are reached through interfaces.
            builder.RegisterType<Slot.Slot367.Providers.Respins.Slot367MaasReSpinRouteProvider>().InstancePerLifetimeScope();
        }
    }
}
