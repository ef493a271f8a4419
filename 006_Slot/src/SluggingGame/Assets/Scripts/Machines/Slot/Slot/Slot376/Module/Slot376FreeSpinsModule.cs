/*
 * Wires the Slot376 free-spins feature into an Autofac container: shared popup modules, scope-wide
 * providers and controllers, three free-spin icon processors with their sticky and movement
 * controllers, and the worker pipelines that run on state-machine transitions. Load registers the
 * services, then calls RegisterFreeSpinModes and RegisterWorkers. Workers find each other by
 * string name through ResolveNamed. Autofac looks a name up only when the component is resolved,
 * so a name that is not registered fails at that point rather than at build time. Each
 * WorkerTransitionController binds one worker to a from/to state pair through its TransitionIndex.
 */
#region

using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopupsWithModes;
using TelmeRia.Shared.Popups.Jackpot;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.Footer.Worker;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Slot.Slot.Slot376.Configs;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.BoosterZone;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.CustomCounters;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.JackpotsProgression;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.JackpotsProgression.Fly;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Processors;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Providers;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Scatter;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Sticky;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.WinBox;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Workers;
using TelmeRia.Slot.Slot.Slot376.Features.Progression.Workers;
using TelmeRia.Slot.Slot.Slot376.Model;
using Monosyne;
using Slots.Common.StagesBase;
using TelmeRia.Core.Conditions;

#endregion

namespace TelmeRia.Slot.Slot.Slot376.Module
{
    /// <summary>
    /// Autofac module that groups every free-spins registration for this slot, so a container only
    /// needs to register this one module.
    /// </summary>
    public class Slot376FreeSpinsModule : global::Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The start, end-with-win and end-without-win popup modules are all given
            // PopupClosingStructureType.TransitionEffect, so the three popups close the same way.
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule(
                new FreeSpinsSeparatePopupsStartWithModesModule(PopupClosingStructureType.TransitionEffect));
            builder.RegisterModule(
                new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.TransitionEffect));
            builder.RegisterModule(
                new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.TransitionEffect));

            // InstancePerLifetimeScope gives each lifetime scope one shared instance, so every
            // consumer in the scope sees the same provider state.
            builder.RegisterType<Slot376StartFreeSpinsPopupDataProvider>().As<IStartFreeSpinsPopupDataProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot376FreeSpinsInfoProvider>().As<ISlot376FreeSpinsInfoProvider>()
                .InstancePerLifetimeScope();

            // Registered only as its concrete type, so consumers must ask for
            // Slot376StickyIconAggregator itself, not an interface.
            builder.RegisterType<Slot376StickyIconAggregator>().InstancePerLifetimeScope();

            builder.RegisterType<Slot376BoosterZoneController>().As<ISlot376BoosterZoneController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot376ScatDataProvider>().As<ISlot376ScatDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot376ScatterIconReplacer>().As<ISlot376ScatterIconReplacer>()
                .InstancePerLifetimeScope();
            // These three controllers are also registered only as their concrete types.
            // Slot376WinBoxUpdateController is resolved that way when the red processor is built
            // below.
            builder.RegisterType<Slot376WinLinesMultiplierCounterController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot376CounterMultiplierController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot376WinBoxUpdateController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot376JackpotUpdateProgress>().As<ISlot376JackpotUpdateProgress>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot376JackpotFlyProgressFactory>().As<ISlot376JackpotFlyProgressFactory>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot376JackpotFlyProgressProcessor>().As<ISlot376JackpotFlyProgressProcessor>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot376JackpotFlyProgress>().As<ISlot376JackpotFlyProgress>().InstancePerLifetimeScope();


            // Registration order matters where a service is registered more than once. Autofac's
            // plain Resolve returns the last registration, while IEnumerable returns all of them
            // in registration order.
            RegisterFreeSpinModes(builder);
            RegisterWorkers(builder);
        }

        private void RegisterFreeSpinModes(ContainerBuilder builder)
        {
            // With no lifetime given, this registration uses Autofac's default of a new instance
            // per dependency. TypedParameter matches by type, so "sticky_holder_0" fills the
            // string constructor parameter and 0 fills the int one.
            builder.RegisterType<ReelsAreaIconMovementController>().WithParameter(
	            TypedParameter.From<string>("sticky_holder_0")).WithParameter(
	            TypedParameter.From<int>(0)).Named<IIconMovementController>("FreeSpinRegularMovementController");

            // Registered only under a name, so a plain Resolve<IStickyIconController> will not
            // return it. It receives the regular movement controller by name.
            builder.RegisterType<StickyIconController>().Named<IStickyIconController>("FreeSpinRegularStickyController")
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>("FreeSpinRegularMovementController")
                ).InstancePerLifetimeScope();

            // First of two ISlot376StickyIconProcessor registrations. This one is keyed by
            // FreeSpinConfigType.Regular's enum name and uses the regular sticky controller.
            builder.RegisterType<Slot376StickyIconProcessor>().As<ISlot376StickyIconProcessor>().WithParameter(
	            TypedParameter.From<string>(FreeSpinConfigType.Regular.ToString())).WithParameter(
	            ResolvedParameter.ForNamed<IStickyIconController>("FreeSpinRegularStickyController")
	            ).InstancePerLifetimeScope();

            // Registered both as the default service and under a name. The name lets the red
            // processor below get this exact blue instance, and the lifetime scope makes it the
            // same instance shared with other consumers.
            builder.RegisterType<Slot376BlueFreeSpinIconProcessor>().As<ISlot376FreeSpinIconProcessor>()
                .Named<ISlot376FreeSpinIconProcessor>("FreeSpinBlueIconProcessor").WithParameter(TypedParameter
                    .From<string>("blue")).InstancePerLifetimeScope();

            // Same shape as the regular movement controller, but it uses the green subclass and
            // the "sticky_holder_1" holder string.
            builder.RegisterType<Slot376GreenFreeSpinReelsAreaIconMovementController>().WithParameter(
	            TypedParameter.From<string>("sticky_holder_1")).WithParameter(
	            TypedParameter.From<int>(0))
	            .Named<IIconMovementController>("FreeSpinGreenMovementController");
            builder.RegisterType<StickyIconController>().Named<IStickyIconController>("FreeSpinGreenStickyController").WithParameter(
	            ResolvedParameter.ForNamed<IIconMovementController>("FreeSpinGreenMovementController")
	            ).InstancePerLifetimeScope();
            // Second ISlot376StickyIconProcessor registration, for Green. Because it is last, a
            // single Resolve<ISlot376StickyIconProcessor> returns this one, and IEnumerable
            // returns both.
            builder.RegisterType<Slot376StickyIconProcessor>().As<ISlot376StickyIconProcessor>().WithParameter(
	            TypedParameter.From<string>(FreeSpinConfigType.Green.ToString())).WithParameter(
	            ResolvedParameter.ForNamed<IStickyIconController>("FreeSpinGreenStickyController")
	            ).InstancePerLifetimeScope();
            // Second ISlot376FreeSpinIconProcessor registration, also named so the red processor
            // can take it.
            builder.RegisterType<Slot376GreenFreeSpinIconProcessor>().As<ISlot376FreeSpinIconProcessor>()
                .Named<ISlot376FreeSpinIconProcessor>("FreeSpinGreenIconProcessor").WithParameter(TypedParameter
                    .From<string>("green")).InstancePerLifetimeScope();
            // The constructor is called by hand, so the argument order must match
            // Slot376RedFreeSpinIconProcessor's constructor exactly. It takes the named blue and
            // green processors plus the "Slot376MegaJackpot" anticipation controller. As the third
            // and last ISlot376FreeSpinIconProcessor registration, it is what a single Resolve of
            // that interface returns.
            builder.Register(c => new Slot376RedFreeSpinIconProcessor(
                    "gold",
                    c.ResolveNamed<ISlot376FreeSpinIconProcessor>("FreeSpinBlueIconProcessor"),
                    c.ResolveNamed<ISlot376FreeSpinIconProcessor>("FreeSpinGreenIconProcessor"),
                    c.Resolve<IResponseProvider<Slot376MaasSpinModel>>(),
                    c.Resolve<IResponseProvider<Slot376MaasStartGameModel>>(),
                    c.Resolve<Slot376CashIconsConfig>(),
                    c.Resolve<ISlot376JackpotFlyProgress>(),
                    c.Resolve<JackpotPopupDataQueue>(),
                    c.Resolve<IJackpotPopupProcessor>(),
                    c.Resolve<ISlot376JackpotUpdateProgress>(),
                    c.Resolve<IFooterFreeSpinsTotalWinController>(),
                    c.Resolve<IFramePulse>(),
                    c.Resolve<Slot376WinBoxUpdateController>(),
                    c.ResolveNamed<ISocialJackpotItemAnticipationController>("Slot376MegaJackpot"),
                    c.Resolve<IConditionProvider>()))
                .As<ISlot376FreeSpinIconProcessor>().InstancePerLifetimeScope();
        }

        private void RegisterWorkers(ContainerBuilder builder)
        {
            // All four helpers register ITransitionController, so this call order is the order in
            // which those controllers appear when Autofac enumerates the service.
            RegisterStartFreeSpins(builder);
            RegisterFreeSpins(builder);
            RegisterRecoveryFreeSpins(builder);
            RegisterEndFreeSpins(builder);
        }

        private void RegisterStartFreeSpins(ContainerBuilder builder)
        {
            // The start, extra-win and progression-win workers are registered by name, so the
            // composites below can pull them in.
            builder.RegisterType<Slot376FreeSpinsStartWorker>().Named<IWorker>(Workers.StartFreeSpins).InstancePerLifetimeScope();
             builder.RegisterType<Slot376EndFreeSpinsExtraWinWorker>().Named<IWorker>(Workers.ExtraWinEndOfFreeSpinsWorker).InstancePerLifetimeScope();
            builder.RegisterType<Slot376ProgressionWinWithWinLinesWorker>().Named<IWorker>(Workers.ProgressionWinWorker).InstancePerLifetimeScope();

            // No lifetime is set, so each resolve builds a new sequence. Its only consumer is the
            // scope-wide transition controller, so in practice one sequence is built per scope.
            // The steps are: footer to busy-stop, two progress updates, a parallel block of
            // progression win, scatter line animation and footer update, then extra win, the
            // free-spins start, and finally deleting wilds.
            builder.Register(c =>
            {
	            return new CompositeSequenceWorker(
		            c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
		            c.ResolveNamed<IWorker>("WildProgressByReelUpdateWorker"),
					c.ResolveNamed<IWorker>("SpinProgressUpdateWorker"),
		            new CompositeParallelWorker(
			            c.ResolveNamed<IWorker>(Workers.ProgressionWinWorker),
			            c.ResolveNamed<IWorker>("ScatterWinLinesAnimationWorker"),
			            c.ResolveNamed<IWorker>("UpdateFooterWorker")
		            ),
		            c.ResolveNamed<IWorker>("ExtraWinWorker"),
		            c.ResolveNamed<IWorker>(Workers.StartFreeSpins),
		            c.ResolveNamed<IWorker>("DeleteWildsWorker"));
            })
	            .Named<IWorker>(Workers.PostSlotStopStartFreeSpinsWorker);

	        // Runs the post-stop start sequence on the Scatter to FreeSpin transition. The stage
	        // holder is passed in alongside the worker.
	        builder.Register(c => new WorkerTransitionController(c.ResolveNamed<IWorker>(Workers.PostSlotStopStartFreeSpinsWorker), c.Resolve<IStageHolder>(), TransitionIndex.FromType<ScatterToFreeSpin<SpinResponse>>("Scatter", "FreeSpin"))).As<ITransitionController>().InstancePerLifetimeScope();
        }

        private void RegisterRecoveryFreeSpins(ContainerBuilder builder)
        {
            // ResolvedParameter.ForNamed fills the constructor parameter of type
            // ISocialJackpotItemAnticipationController with the "Slot376MegaJackpot" registration,
            // instead of any default registration of that type.
            builder.RegisterType<Slot376FreeSpinsRecoveryWorker>().WithParameter(
		            ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>("Slot376MegaJackpot")).Named<IWorker>(Workers.FreeSpinsRecovery)
	            .InstancePerLifetimeScope();
            // On the InitGame to FreeSpinRecovery transition, progression state is restored before
            // the free-spins recovery worker runs. The inline composite belongs to this controller
            // alone.
            builder.Register(c => new WorkerTransitionController(new CompositeSequenceWorker(
									c.ResolveNamed<IWorker>("ProgressionRestoreWorker"),
									c.ResolveNamed<IWorker>(Workers.FreeSpinsRecovery)), c.Resolve<IStageHolder>(), TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>("InitGame", "FreeSpinRecovery"))).As<ITransitionController>()
	            .InstancePerLifetimeScope();
        }

        private void RegisterEndFreeSpins(ContainerBuilder builder)
        {
	        // The end worker gets the same named mega-jackpot anticipation controller as the
	        // recovery worker.
	        builder.RegisterType<Slot376FreeSpinsEndWorker>()
		        .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>("Slot376MegaJackpot"))
		        .Named<IWorker>(Workers.EndFreeSpins)
				        .InstancePerLifetimeScope();

            // End-of-free-spins series: the footer goes to busy-spin, then the end worker,
            // progression restore, end extra win and buy-bonus button re-enable run, and the
            // footer returns to idle-spin last.
            builder.Register(c => new CompositeSeriesWorker(
		            c.Resolve<FooterToBusySpinWorker>(),
	                c.ResolveNamed<IWorker>(Workers.EndFreeSpins),
					c.ResolveNamed<IWorker>("ProgressionRestoreWorker"),
					c.ResolveNamed<IWorker>(Workers.ExtraWinEndOfFreeSpinsWorker),
		            c.ResolveNamed<IWorker>("BuyBonusEnableSpinButtonWorker"),
		            c.Resolve<FooterToIdleSpinWorker>()))
	                .Named<IWorker>(Workers.CompositeEndFreeSpinsWorker).InstancePerLifetimeScope();

            // nameof(GameStates.EndOfFreeSpins) yields "EndOfFreeSpins". That is the same state
            // name used by the Stop to EndOfFreeSpins transition below, so the composite end
            // worker drives that state.
            builder.RegisterType<WorkerStateMachineController>().As<IStateMachineStateController>().InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.CompositeEndFreeSpinsWorker))
				.WithParameter(TypedParameter.From(nameof(GameStates.EndOfFreeSpins)));
        }

        private void RegisterFreeSpins(ContainerBuilder builder)
        {
	        builder.RegisterType<Slot376FreeSpinsWorker>().Named<IWorker>(Workers.FreeSpins).InstancePerLifetimeScope();
	        builder.RegisterType<Slot376FreeSpinsBoosterCollectWorker>().Named<IWorker>(Workers.BoosterZoneProgressionWorker).InstancePerLifetimeScope();


	        // Per-spin series during free spins: footer busy-stop, progression update,
	        // booster-zone collect and the free-spins worker run first. Line-win animation and
	        // footer update then run in parallel, and the footer goes to idle-stop last. The
	        // single scoped instance is shared by two transitions and by the conditional worker.
	        builder.Register(c =>
	            new CompositeSeriesWorker(
	                c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
					c.ResolveNamed<IWorker>("ProgressionUpdateWorker"),
					c.ResolveNamed<IWorker>(Workers.BoosterZoneProgressionWorker),
					c.ResolveNamed<IWorker>(Workers.FreeSpins),
					new CompositeParallelWorker(
						c.ResolveNamed<IWorker>("WinLinesAnimationWorker"),
						c.ResolveNamed<IWorker>("UpdateFooterWorker")
					),
	                c.ResolveNamed<IWorker>("Footer_UpdateState_ToIdleStop")
					)).Named<IWorker>(Workers.FreeSpinWithProgressionWorker).InstancePerLifetimeScope();

	        // The conditional worker is given ProgressWithExtraWinWorker, the free-spin
	        // progression series, and the "IsBaseGameModeWithProvider" condition key. Which worker
	        // runs depends on how ConditionalWorker evaluates that key through the condition
	        // provider.
	        builder.Register(c =>
	        {
		        return new ConditionalWorker(
			        c.ResolveNamed<IWorker>("ProgressWithExtraWinWorker"),
			        c.ResolveNamed<IWorker>(Workers.FreeSpinWithProgressionWorker),
			        c.Resolve<IConditionProvider>(),
			        "IsBaseGameModeWithProvider");
	        }).Named<IWorker>(Workers.ConditionalSlotStopWorker).InstancePerLifetimeScope();

            // The FreeSpin to MakeRequest transition reuses the worker named "SlotStartWorker".
            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>().InstancePerLifetimeScope().WithParameter(
                ResolvedParameter.ForNamed<IWorker>("SlotStartWorker")).WithParameter(TypedParameter
                    .From(TransitionIndex.FromType<FreeSpinToMakeRequest>("FreeSpin", "MakeRequest")));

            // Stop to FreeSpin and Stop to EndOfFreeSpins both run the same free-spin progression
            // series. A spin's wins and progress are therefore processed the same way whether or
            // not more free spins follow.
            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>().InstancePerLifetimeScope().WithParameter(
	            ResolvedParameter.ForNamed<IWorker>(Workers.FreeSpinWithProgressionWorker))
               .WithParameter(TypedParameter
                    .From(TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin")));

            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>().InstancePerLifetimeScope().WithParameter(
	            ResolvedParameter.ForNamed<IWorker>(Workers.FreeSpinWithProgressionWorker)).WithParameter(TypedParameter
                    .From(TransitionIndex.FromType<StopToEndFreeSpin<SpinResponse>>("Stop", "EndOfFreeSpins")));

            // Stop to Scatter goes through the conditional worker, so the work done on entering
            // scatter depends on the game-mode condition.
            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>().InstancePerLifetimeScope().WithParameter(
	            ResolvedParameter.ForNamed<IWorker>(Workers.ConditionalSlotStopWorker)).WithParameter(TypedParameter
                    .From(TransitionIndex.FromType<StopToScatter<SpinResponse>>("Stop", "Scatter")));
        }

		/// <summary>
		/// Names shared by the Named registrations and the ResolveNamed calls in this module. Each
		/// value equals its constant's name, so a typo in either place surfaces only as a failed
		/// resolve.
		/// </summary>
		public static class Workers
		{
			public const string StartFreeSpins = "StartFreeSpins";
			public const string EndFreeSpins = "EndFreeSpins";
			public const string FreeSpinsRecovery = "FreeSpinsRecovery";
			public const string FreeSpins = "FreeSpins";
			public const string PostSlotStopStartFreeSpinsWorker = "PostSlotStopStartFreeSpinsWorker";
			public const string ProgressionWinWorker = "ProgressionWinWorker";
			public const string BoosterZoneProgressionWorker = "BoosterZoneProgressionWorker";
			public const string CompositeEndFreeSpinsWorker = "CompositeEndFreeSpinsWorker";
			public const string FreeSpinWithProgressionWorker = "FreeSpinWithProgressionWorker";
			public const string ConditionalSlotStopWorker = "ConditionalSlotStopWorker";
			public const string ExtraWinEndOfFreeSpinsWorker = "ExtraWinEndOfFreeSpinsWorker";
		}
    }
}
