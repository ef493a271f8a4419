/*
 * Registers the Frenzy feature: the collectable frenzy icon data, view and collector services, and
 * the workers and controllers for the BeginFrenzy and IdleFrenzy states. It also covers the
 * transitions out of AnimFrenzy and EndFrenzy. The spin requestor is wrapped in
 * ModifiableDecoratorSpinRequestor, and a Slot340 response modifier is registered as
 * IResponseModifier<SpinResponse>. Several named workers resolved here, such as
 * "CompositeBeginFrenzy", "IdleFrenzy" and "StopToEndFrenzyCompositeWorker", are not registered by
 * this module. Resolution throws unless the container already has them.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot340.Configs;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Animations;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Collector;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Controller.Provider;
using TelmeRia.Slot.Slot.Slot340.Slot340Frenzy;
using TelmeRia.Slot.Slot.Slot340.Slot340Frenzy.ResponseModifier;

namespace TelmeRia.Slot.Slot.Slot340.Modules
{
    public class Slot340FrenzyModule : Module
    {
        /// <summary>
        /// Worker names this module registers. The composites carry a Slot340 prefix, which keeps
        /// them distinct from the "CompositeBeginFrenzy" and "IdleFrenzy" workers they wrap.
        /// </summary>
        public static class Workers
        {
            public const string FrenzyIconsTriggerAnimationWorker = "FrenzyIconsTriggerAnimationWorker";

            public const string Slot340StopToBeginFrenzy            = "Slot340StopToBeginFrenzy";
            public const string Slot340CompositeBeginFrenzy         = "Slot340CompositeBeginFrenzy";
            public const string Slot340CompositeIdleFrenzy          = "Slot340CompositeIdleFrenzy";
        }

        /// <summary>
        /// Name that links the action provider registration to the SlotActionWorker that consumes
        /// it.
        /// </summary>
        public class ActionProviders
        {
            public const string FrenzyTriggerActionProvider = "FrenzyTriggerActionProvider";
        }

        protected override void Load(ContainerBuilder builder)
        {
            // The data provider, view provider and collector are each lifetime-scoped, so all
            // consumers in one scope share the same instances.
            builder.RegisterType<Slot340CollectableFrenzyIconsDataProvider>()
                   .As<ICollectableFrenzyIconsDataProvider>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot340CollectableFrenzyIconViewProvider>()
                   .As<ICollectableFrenzyIconViewProvider>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot340CollectableFrenzyIconsCollector>()
                   .As<ICollectableFrenzyIconsCollector>()
                   .InstancePerLifetimeScope();
            
            RegisterWorkers(builder);

            RegisterResponseModifier(builder);
        }

        private void RegisterWorkers(ContainerBuilder builder)
        {
            // Registered both as the default ISlotActionProvider and under a name. Its
            // IReelSoundModel comes from the registration keyed "RegularSounds", and its int
            // constructor argument is bound to 12.
            builder.RegisterType<FrenzyTriggerActionProvider>()
                   .As<ISlotActionProvider>()
                   .InstancePerLifetimeScope()
                   .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                   .WithParameter(TypedParameter.From(12))
                   .Named<ISlotActionProvider>(ActionProviders.FrenzyTriggerActionProvider)
                   .InstancePerLifetimeScope();

            // The provider parameter is taken from the named registration, so this worker gets the
            // frenzy trigger provider even if another ISlotActionProvider becomes the default.
            builder.RegisterType<SlotActionWorker>()
                   .Named<IWorker>(Workers.FrenzyIconsTriggerAnimationWorker)
                   .InstancePerLifetimeScope()
                   .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.FrenzyTriggerActionProvider));

            // Composes, in this order: the footer busy-stop update, the wilds and extra-win
            // animations, the frenzy icon trigger animation, and finally the
            // "CompositeBeginFrenzy" worker.
            builder.Register(c => new CompositeSequenceWorker(c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
                                                              c.ResolveNamed<IWorker>("WildsAnimationWorker"),
                                                              c.ResolveNamed<IWorker>("ExtraWinAnimationWorker"),
                                                              c.ResolveNamed<IWorker>(Workers.FrenzyIconsTriggerAnimationWorker),
                                                              c.ResolveNamed<IWorker>("CompositeBeginFrenzy")))
                   .Named<IWorker>(Workers.Slot340CompositeBeginFrenzy)
                   .InstancePerLifetimeScope();

            // State controller for "BeginFrenzy" that runs the composite above. Each
            // WorkerStateMachineController registration is distinguished only by its named worker
            // and its string.
            builder.RegisterType<WorkerStateMachineController>()
                   .As<IStateMachineStateController>()
                   .InstancePerLifetimeScope()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.Slot340CompositeBeginFrenzy))
                   .WithParameter(TypedParameter.From("BeginFrenzy"));

            // Runs the "IdleFrenzy" worker first, then the win-lines animation worker.
            builder.Register(c => new CompositeSequenceWorker(c.ResolveNamed<IWorker>("IdleFrenzy"),
                                                              c.ResolveNamed<IWorker>("WinLinesAnimationWorker")))
                   .Named<IWorker>(Workers.Slot340CompositeIdleFrenzy)
                   .InstancePerLifetimeScope();

            // State controller for "IdleFrenzy", driven by the Slot340 idle composite rather than
            // the plain "IdleFrenzy" worker.
            builder.RegisterType<WorkerStateMachineController>()
                   .As<IStateMachineStateController>()
                   .InstancePerLifetimeScope()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.Slot340CompositeIdleFrenzy))
                   .WithParameter(TypedParameter.From("IdleFrenzy"));

            // The ConditionalTransition from "AnimFrenzy" to "IdleFrenzy" runs the extra-win
            // animation worker. The transition type and both state names together form the index.
            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .InstancePerLifetimeScope()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>("ExtraWinAnimationWorker"))
                   .WithParameter(TypedParameter.From(TransitionIndex.FromType<ConditionalTransition>("AnimFrenzy", "IdleFrenzy")));

            // The other ConditionalTransition out of "AnimFrenzy", leading to "EndFrenzy", runs
            // "StopToEndFrenzyCompositeWorker".
            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .InstancePerLifetimeScope()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>("StopToEndFrenzyCompositeWorker"))
                   .WithParameter(TypedParameter.From(TransitionIndex.FromType<ConditionalTransition>("AnimFrenzy", "EndFrenzy")));

            // Leaving "EndFrenzy" for "Idle" through RegularSpinToIdle clears the win-line
            // animations.
            builder.RegisterType<WorkerTransitionController>()
                   .As<ITransitionController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>("ClearWinLinesAnimationWorker"))
                   .WithParameter(TypedParameter.From(TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("EndFrenzy", "Idle")))
                   .InstancePerLifetimeScope();
        }

        private void RegisterResponseModifier(ContainerBuilder builder)
        {
            // Every resolve of ISpinRequestor<SpinResponse> gets this decorator around the
            // underlying requestor.
            builder.RegisterDecorator<ModifiableDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();

            // The lambda resolves the condition provider and the frenzy, cash-icons and jackpots
            // configs explicitly and passes them to the constructor.
            builder.Register(c => new Slot340CollectableFrenzyResponseModifier(c.Resolve<IConditionProvider>(),
                                                                               c.Resolve<Slot340FrenzyConfig>(),
                                                                               c.Resolve<Slot340CashIconsConfig>(),
                                                                               c.Resolve<Slot340JackpotsConfig>()))
                   .As<IResponseModifier<SpinResponse>>()
                   .InstancePerLifetimeScope();

            // A reflection-based registration, for which Autofac picks the constructor with the
            // most parameters it can resolve.
            builder.RegisterType<Slot340CollectableFrenzyResponseModifier>()
                   .As<IResponseModifier<SpinResponse>>()
                   .InstancePerLifetimeScope();
        }
    }
}
