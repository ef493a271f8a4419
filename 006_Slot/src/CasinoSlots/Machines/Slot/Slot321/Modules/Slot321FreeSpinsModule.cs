/*
 * Wires the Slot321 free-spins feature into Autofac. It pulls in the shared popup modules for
 * start, end and retrigger, registers the slot switcher, and attaches workers to three state
 * transitions: Scatter to FreeSpin, InitGame to FreeSpinRecovery, and Stop to EndOfFreeSpins.
 * Workers are registered by name so each transition factory picks only the ones it needs. All
 * registrations are per lifetime scope, so within one scope the entry and recovery chains share
 * the same indicator worker instance.
 */
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Slot.FreeSpinsLogic.ControllerLogic;
using TelmeRia.Shared.Slot.FreeSpinsLogic.ControllerLogic.Workers;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot321.FreeSpins;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot321.Modules
{
	public class Slot321FreeSpinsModule : Module
	{
		/// <summary>
		/// These keys tie each named worker registration to its resolve; nameof makes each key
		/// equal to its constant's name.
		/// </summary>
		private static class Workers
		{
			public const string FreeSpins = nameof(FreeSpins);
			public const string EndFreeSpins = nameof (EndFreeSpins);
			public const string FreeSpinsRecovery = nameof(FreeSpinsRecovery);
			public const string FreeSpinsIndicatorWorker = nameof(FreeSpinsIndicatorWorker);
		}

		protected override void Load(ContainerBuilder builder)
		{
			builder.RegisterModule<FreeSpinPopupsCommonModule>();
			builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
			builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();
			builder.RegisterModule<FreeSpinPopupsMultipleStatesReTriggerModule>();
			// The switcher is registered here as one instance per scope, shared by the free-spins
			// controller and the other code that resolves it.
			builder.RegisterType<DefaultSlotSwitcherController>().As<ISlotSwitcherController>().InstancePerLifetimeScope();
			RegisterWorkers(builder);
		}

		private void RegisterWorkers(ContainerBuilder builder)
		{
			RegisterFreeSpins(builder);
			RegisterRecoveryFreeSpins(builder);
			RegisterEndFreeSpins(builder);
			RegisterFreeSpinsIndicator(builder);
		}

		private void RegisterFreeSpinsIndicator(ContainerBuilder builder)
		{
			builder.RegisterType<Slot321FreeSpinsIndicatorWorker>()
				.Named<IWorker>(Workers.FreeSpinsIndicatorWorker)
				.InstancePerLifetimeScope();
			
			// The free-spins controller is registered together with the indicator worker and
			// controller it uses.
			builder.RegisterType<Slot321FreeSpinsController>().As<IFreeSpinsController>().InstancePerLifetimeScope();

			builder.RegisterType<Slot321FreeSpinsIndicatorController>().InstancePerLifetimeScope();
		}
		
		private void RegisterFreeSpins(ContainerBuilder builder)
		{
			builder.RegisterType<Slot321FreeSpinsWorker>()
				.Named<IWorker>(Workers.FreeSpins)
				.InstancePerLifetimeScope();

			builder
				.Register(c =>
				{
					// The indicator worker is listed before the free spins worker in this
					// sequence.
					var workers = new CompositeSequenceWorker(new[]
					{
						c.ResolveNamed<IWorker>(Workers.FreeSpinsIndicatorWorker),
						c.ResolveNamed<IWorker>(Workers.FreeSpins),
					});

					// The chain is attached to the transition from the Scatter state to the
					// FreeSpin state.
					return new WorkerTransitionController(workers, c.Resolve<IStageHolder>(),
						TransitionIndex.FromType<ScatterToFreeSpin<SpinResponse>>("Scatter", "FreeSpin"));
				})
				.As<TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions.ITransitionController>()
				.InstancePerLifetimeScope();
		}

		private void RegisterRecoveryFreeSpins(ContainerBuilder builder)
		{
			builder.RegisterType<FreeSpinsRecoveryWorker>()
				.Named<IWorker>(Workers.FreeSpinsRecovery)
				.InstancePerLifetimeScope();

			builder
				.Register(c =>
				{
					// Recovery lists the same indicator worker first, followed by the recovery
					// worker.
					var workers = new CompositeSequenceWorker(new[]
					{
						c.ResolveNamed<IWorker>(Workers.FreeSpinsIndicatorWorker),
						c.ResolveNamed<IWorker>(Workers.FreeSpinsRecovery)
					});

					// The chain is attached to the transition from InitGame to FreeSpinRecovery,
					// used when a game is restored in the middle of free spins.
					return new WorkerTransitionController(workers, c.Resolve<IStageHolder>(),
						TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>("InitGame", "FreeSpinRecovery"));
				})
				.As<TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions.ITransitionController>()
				.InstancePerLifetimeScope();
		}

		private void RegisterEndFreeSpins(ContainerBuilder builder)
		{
			// The end worker's popup data comes from the Slot321 provider.
			builder.RegisterType<Slot321EndFreeSpinsPopupDataProvider>().As<IEndFreeSpinsPopupDataProvider>()
				.InstancePerLifetimeScope();
			
			
			builder.RegisterType<EndFreeSpinsWorker>()
				.Named<IWorker>(Workers.EndFreeSpins)
				.InstancePerLifetimeScope();

			builder
				.Register(c =>
				{
					// The end transition uses one worker directly, without a sequence wrapper.
					var workers = c.ResolveNamed<IWorker>(Workers.EndFreeSpins);

					// The worker is attached to the transition from Stop to EndOfFreeSpins.
					return new WorkerTransitionController(workers, c.Resolve<IStageHolder>(),
						TransitionIndex.FromType<StopToEndFreeSpin<SpinResponse>>("Stop", "EndOfFreeSpins"));
				})
				.As<TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions.ITransitionController>()
				.InstancePerLifetimeScope();
		}
	}
}
