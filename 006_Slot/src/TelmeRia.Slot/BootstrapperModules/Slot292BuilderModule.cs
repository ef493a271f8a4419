/*
 * Sets up the Autofac container for slot machine 292 on top of the multi-engine base
 * registrations. Load runs the base module first, then the feature modules, then the state-machine
 * transition controllers, the named workers and the per-slot components. Almost every service is
 * registered per lifetime scope, so one instance is shared by everything resolved inside a slot's
 * scope. Config-derived services all come from one Slot292Config, which is loaded for the current
 * slot id. Transition controllers find their workers only by the names "SlotStop" and
 * "RegularWinLine", so those names must match on both sides.
 */
using System.Linq;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot129;
using TelmeRia.Slot.Slot.Slot270;
using TelmeRia.Slot.Slot.Slot270.ResponseValidator;
using TelmeRia.Slot.Slot.Slot283;
using TelmeRia.Slot.Slot.Slot287.FreeSpins;
using TelmeRia.Slot.Slot.Slot292;
using TelmeRia.Slot.Slot.Slot292.AverageBet;
using TelmeRia.Slot.Slot.Slot292.Modules;
using TelmeRia.Slot.Slot.Slot292.Workers;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot292BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Virtual so a derived module can report another machine id; here it returns 292.
        /// </summary>
        protected virtual int MachineId => 292;

        protected override void Load(ContainerBuilder builder)
        {
            // Autofac makes the last registration of a service its default, so running the base
            // first lets the registrations below replace base defaults for the same service.
            base.Load(builder);

            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<Slot292StateMachineModule>();
            builder.RegisterModule<Slot292AnticipationModule>();
            builder.RegisterModule<Slot292FreeSpinsModule>();
            builder.RegisterModule<Slot292StickyIconsModule>();
            builder.RegisterModule<Slot292WatermarkModule>();
            builder.RegisterModule<Slot292BookModule>();


            // Registration order between controllers and workers does not matter, because the
            // named workers are looked up only when a controller is activated.
            RegisterStmControllers(builder);
            RegisterWorkers(builder);
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
            // Registered as ReelEngineComponentBase, so anything asking for the base type gets
            // this multi-engine engine. The default engine on the line above is registered only as
            // its own type.
            builder.Register(c => new MultiEngineReelEngineComponent(true)).As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            // The draw-order list holds the IconIndex of each scatter icon from the graphics
            // params, in order. For example, scatter icons with indices 10 and 11 give the list
            // [10, 11].
            builder.Register(c => new MultiEngineIconsDrawOrderComponent(c.Resolve<IGraphicsSlotParams>().ScatterIcons.ToConvertedList(i => i.IconIndex).ToList())).InstancePerLifetimeScope();
            builder.RegisterType<Slot270FooterComponent<FooterWithTotalWinWithoutLines>>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot292AverageBetCorrector>().As<IAverageBetCorrector>().InstancePerLifetimeScope();
            builder.RegisterType<Slot292AverageBetValueProvider>().As<IAverageBetDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot292FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot292SendWinMessageConditionProvider>().As<ISendWinMessageConditionProvider>().InstancePerLifetimeScope();
            builder.RegisterType<ResponseValidatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot292ResponseValidator>().As<IResponseValidator>().InstancePerLifetimeScope();
            // Both registrars are kept: resolving IEnumerable<IConditionRegistrar> yields both,
            // while a single resolve returns the Slot292 one because it is registered last.
            builder.RegisterType<Slot270ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<Slot292ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<OutOfCoinsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot287FreeSpinsPanelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SpinRequestor>().As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();
            // Consumers of ISpinRequestor<SpinResponse> receive MultiEngineDecoratorSpinRequestor
            // wrapping the SpinRequestor registered above.
            builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
            builder.Register(c => PostConstructionFactory.Create(() => new Slot292SlotParams())).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            // The config is loaded once per lifetime scope, using the slot id current at resolve
            // time. The registrations below hand out sections of that same instance.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot292Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId)).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot292Config>().AnticipationConfiguration).As<IAnticipationConfig>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot292Config>().AnticipationCalculatorConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot292Config>().LandingIconsConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot292Config>().TemporaryStickyIconsConfig).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot292Config>().StickyIconsConfig).InstancePerLifetimeScope();
            builder.RegisterType<OutOfCoinsComponent>().InstancePerLifetimeScope();
            builder.Register(c => new CustomBackgroundComponent("sceneStates", "state_0", "state_1", "respin")).InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponentNew>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            // TypedParameter.From(true) fills the component's bool constructor parameter by type.
            builder.RegisterType<Slot283InfoTooltipComponent>().WithParameter(TypedParameter.From(true)).InstancePerLifetimeScope();
            builder.RegisterType<ConditionalWelcomeSoundComponent>().InstancePerLifetimeScope();
            // The listener is resolved from the container, and the two sound names are passed as
            // they stand.
            builder.Register(c => new AlternativeAutoSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>(), "free_spins_bg", "reels_spin_2")).InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.Register(c => new LandedIconComponent(c.Resolve<Slot292LandingConfig>().ScatterIcons, "anim", new[] { "anticipation" })).InstancePerLifetimeScope();
            // Registered as ILandingAnimator and built with an array of scatter icon indices, the
            // same values the draw-order component receives.
            builder.Register(c => new BaseSingleLandingAnimationComponent<Slot129ScatterLandingAnimator>(false, c.Resolve<IGraphicsSlotParams>().ScatterIcons.ToConvertedList(i => i.IconIndex).ToArray())).As<ILandingAnimator>().InstancePerLifetimeScope();
            // The sound model is resolved by the name "RegularSounds" when this provider is
            // activated. If nothing is registered under that name, activation fails.
            builder.RegisterType<Slot292RegularWinLineActionProvider>().As<ISlotActionProvider<WinLineActionType>>().WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds")).InstancePerLifetimeScope();
        }

        /// <summary>
        /// Each controller ties one transition, given by its type plus its from-state and to-state
        /// names, to a named worker. The three MakeRequest-to-Stop transitions for regular, scatter
        /// and free spins share the per-scope "SlotStop" worker. RegularSpin-to-Idle uses
        /// "RegularWinLine".
        /// </summary>
        private void RegisterStmControllers(ContainerBuilder builder)
        {
            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>().InstancePerLifetimeScope().WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop")).WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop")));
            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>().InstancePerLifetimeScope().WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop")).WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest", "Stop")));
            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>().InstancePerLifetimeScope().WithParameter(ResolvedParameter.ForNamed<IWorker>("SlotStop")).WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")));
            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>().InstancePerLifetimeScope().WithParameter(ResolvedParameter.ForNamed<IWorker>("RegularWinLine")).WithParameter(TypedParameter.From(TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("RegularSpin", "Idle")));
        }

        /// <summary>
        /// The workers are registered by name only, so they are reachable through the names the
        /// transition controllers request.
        /// </summary>
        private void RegisterWorkers(ContainerBuilder builder)
        {
            // The stop worker takes the same named "RegularSounds" model that the win-line action
            // provider uses.
            builder.RegisterType<Slot292SlotStopWorker>().Named<IWorker>("SlotStop").InstancePerLifetimeScope().WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"));
            builder.RegisterType<Slot292AfterSlotStopWorker>().Named<IWorker>("RegularWinLine").InstancePerLifetimeScope();
        }
    }
}
