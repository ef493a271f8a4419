/*
 * Wires the Slot409 base game into an Autofac container. Workers and action providers are
 * registered under string keys, then joined into transition controllers that run a worker on the
 * moves from MakeRequest to Stop, Stop to ImmediatelyStop and Stop to Scatter. Workers find their
 * action provider by key, and controllers find their worker by key. Most services live once per
 * lifetime scope, so controllers in one scope that name the same worker share one instance.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.Slot.Footer.FastStop;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot409.Action.BaseGame;
using TelmeRia.Slot.Slot.Slot409.Action.Workers;
using TelmeRia.Slot.Slot.Slot409.Features.Precog.Workers;
using TelmeRia.Slot.Slot.Slot409.ScatLogic;
using TelmeRia.Slot.Slot.Slot409.Worker;

namespace TelmeRia.Slot.Slot.Slot409.Module
{
    public class Slot409BaseGameModule : Autofac.Module
    {
        /// <summary>
        /// Each key's value comes from nameof, so it is the constant's own name. Renaming a
        /// constant changes the key that every registration and resolution must match.
        /// </summary>
        public const string StopToRegularSpin = nameof(StopToRegularSpin);
        public const string MakeRequestToStop = nameof(MakeRequestToStop);
        public const string StopToScatter = nameof(StopToScatter);
        public const string RegularStopActionProvider = nameof(RegularStopActionProvider);
        public const string RegularWinLinesActionProvider = nameof(RegularWinLinesActionProvider);
        public const string PrecogStopWorker = nameof(PrecogStopWorker);
        public const string ScatterStopActionProvider = nameof(ScatterStopActionProvider);
        public const string StopToScatterWinLines = nameof(StopToScatterWinLines);

        protected override void Load(Autofac.ContainerBuilder builder)
        {
            base.Load(builder);

            // Loading this module also loads the bowl progressive and scatter execution
            // registrations, so they need no separate registration.
            builder.RegisterModule<Slot409BowlProgressiveModule>();

            builder.RegisterType<Slot409PrecogStopWorker>()
                .Named<IWorker>(PrecogStopWorker)
                .InstancePerLifetimeScope();

            // Its ISlotActionProvider parameter is filled with the provider registered under
            // ScatterStopActionProvider, not with whichever provider was registered last.
            builder.RegisterType<Slot409ScatterAnimationWorker>()
                .Named<IWorker>(StopToScatter)
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<ISlotActionProvider>(ScatterStopActionProvider))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot409MakeRequestToStopWorker>()
                .Named<IWorker>(MakeRequestToStop)
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<ISlotActionProvider>(RegularStopActionProvider))
                .InstancePerLifetimeScope();



            // Built by a delegate instead of by type. It resolves the scatter animation worker,
            // then the worker keyed "WinLines", and passes them to the composite in that order.
            // The resolution throws if nothing is registered under "WinLines".
            builder.Register(c =>
            {
                var worker = new CompositeSequenceWorker(
                    c.ResolveNamed<IWorker>(StopToScatter),
                    c.ResolveNamed<IWorker>("WinLines")
                );

                return worker;
            }
            )
            .Named<IWorker>(StopToScatterWinLines)
            .InstancePerLifetimeScope();

            // None of the three action providers sets a lifetime, so Autofac creates a new
            // instance for each resolution. Each one gets the sound model keyed "RegularSounds".
            // Only this one can also be resolved by its concrete type.
            builder.RegisterType<Slot409WinLineActionProvider>()
                .Named<ISlotActionProvider>(RegularWinLinesActionProvider)
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<TelmeRia.Core.Sounds.IReelSoundModel>("RegularSounds"))
                .AsSelf();

            builder.RegisterType<Slot409RegularStopActionProvider>()
                .Named<ISlotActionProvider>(RegularStopActionProvider)
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<TelmeRia.Core.Sounds.IReelSoundModel>("RegularSounds"));

            builder.RegisterType<Slot409StopToScatterActionProvider>()
                .Named<ISlotActionProvider>(ScatterStopActionProvider)
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<TelmeRia.Core.Sounds.IReelSoundModel>("RegularSounds"));

            // Five controllers share the ITransitionController service.
            // IEnumerable<ITransitionController> yields all five, while a single resolution yields
            // only the last one. Each controller takes a worker by key and a TransitionIndex built
            // from a transition type plus its source and target state names.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>(MakeRequestToStop))
                .WithParameter(Autofac.TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRegularSpin<TelmeRia.Core.ReelNetAPI.SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>(MakeRequestToStop))
                .WithParameter(Autofac.TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopScatter<TelmeRia.Core.ReelNetAPI.SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            // This is the third MakeRequest to Stop transition, and all three use the same
            // per-scope MakeRequestToStop worker.
            builder.RegisterType<WorkerTransitionController>()
               .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>(MakeRequestToStop))
                .WithParameter(Autofac.TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopBeginRespins<TelmeRia.Core.ReelNetAPI.SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>(PrecogStopWorker))
                .WithParameter(Autofac.TypedParameter.From(TransitionIndex.FromType<StopToImmediatelyStop<TelmeRia.Core.ReelNetAPI.SpinResponse>>("Stop", "ImmediatelyStop")))
                .InstancePerLifetimeScope();

            // Stop to Scatter runs the composite, so the scatter animation finishes before the win
            // lines run.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<IWorker>(StopToScatterWinLines))
                .WithParameter(Autofac.TypedParameter.From(TransitionIndex.FromType<StopToScatter<TelmeRia.Core.ReelNetAPI.SpinResponse>>("Stop", "Scatter")))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot409ScatDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot409ScatController>()
                .InstancePerLifetimeScope();

            // TypedParameter matches by type, so the holder name is passed to the string
            // constructor parameter.
            builder.RegisterType<Slot409SingleScatController>()
                .WithParameter(Autofac.TypedParameter.From("travel_scat_holder"))
                .InstancePerLifetimeScope();

            // A single registration that exposes both the interface and the concrete type, so
            // either lookup in a scope returns the same instance.
            builder.RegisterType<DefaultSlotStopPressedProvider>()
                .As<ISlotStopPressedProvider>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<DefaultSlotFastStopComponent>()
                .InstancePerLifetimeScope();
        }
    }
}
