/*
 * Registers the free spins flow for this slot. It adds popup modules for start, retrigger, win end
 * and no-win end, each with its own closing structure, plus four named workers and controllers
 * that bind state machine transitions or states to those workers. Stop, InitGame and Bonus
 * entering Scatter all run the FreeSpinsStart worker. InitGame to FreeSpinRecovery runs recovery,
 * the EndOfFreeSpins state runs the end worker, and Stop to FreeSpin runs the FreeSpinWinLine
 * worker. Workers live per lifetime scope, so the three scatter controllers in one scope share a
 * single start worker.
 */
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot307.FreeSpins;
using TelmeRia.Slot.Slot.Slot309.FreeSpins;
using TelmeRia.Slot.Slot.Slot343.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot343.Modules
{
	public class Slot343FreeSpinsModule : Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			builder.RegisterModule(new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.Separate));
			builder.RegisterModule(new FreeSpinSeparatePopupsReTriggerModule(PopupClosingStructureType.Combined));
			builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.Separate));
			builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.Combined));
			builder.RegisterModule<FreeSpinPopupsCommonModule>();
			
			// Controllers can be registered before the workers because a named worker is looked up
			// only when its controller is resolved.
			RegisterStmControllers(builder);
			RegisterWorkers(builder);
			
			// ExternallyOwned with no lifetime set gives a new instance on each resolve, and
			// Autofac never disposes it, so whoever resolves it owns its disposal.
			builder.RegisterType<Slot307FreeSpinsEndController>()
				.As<IFreeSpinEndPopupController>()
				.ExternallyOwned();
			// Registered only as its concrete type, so it can be resolved by that type and not
			// through a popup controller interface.
			builder.RegisterType<Slot307FreeSpinsEndPopupController>()
				.ExternallyOwned();
			
			builder.RegisterType<Slot309StartPopupSuperFreeSpinsController>()
				.As<IFreeSpinStartPopupController>()
				.ExternallyOwned();
			builder.RegisterType<Slot309SuperFreeSpinsStartPopupController>()
				.ExternallyOwned();
		}

		private void RegisterWorkers(ContainerBuilder builder)
		{
			builder.RegisterType<Slot343FreeSpinsStartWorker>()
				.Named<IWorker>("FreeSpinsStart")
				.InstancePerLifetimeScope();
			
			builder.RegisterType<Slot343FreeSpinsRecoveryWorker>()
				.Named<IWorker>("FreeSpinsRecovery")
				.InstancePerLifetimeScope();
			
			builder.RegisterType<Slot343FreeSpinsEndWorker>()
				.Named<IWorker>("FreeSpinsEnd")
				.InstancePerLifetimeScope();
			
			builder.RegisterType<Slot343FreeSpinAfterStopWorker>()
				.Named<IWorker>("FreeSpinWinLine")
				.InstancePerLifetimeScope();
		}
		
		private void RegisterStmControllers(ContainerBuilder builder)
		{
			// Each of these registrations adds another ITransitionController rather than replacing
			// the earlier ones. Resolving IEnumerable of it yields all of them, while a single
			// resolve returns the last one registered.
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(
					ResolvedParameter.ForNamed<IWorker>("FreeSpinsStart")).WithParameter(
					TypedParameter.From(TransitionIndex.FromType<StopToScatter<SpinResponse>>("Stop", "Scatter")))
				.InstancePerLifetimeScope();

			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(
					ResolvedParameter.ForNamed<IWorker>("FreeSpinsStart")).WithParameter(
					TypedParameter.From(TransitionIndex.FromType<InitToScatter<SpinResponse>>("InitGame", "Scatter")))
				.InstancePerLifetimeScope();
			
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(
					ResolvedParameter.ForNamed<IWorker>("FreeSpinsStart")).WithParameter(
					TypedParameter.From(TransitionIndex.FromType<BonusToScatter<SpinResponse>>("Bonus", "Scatter")))
				.InstancePerLifetimeScope();
			
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(
					ResolvedParameter.ForNamed<IWorker>("FreeSpinsRecovery")).WithParameter(
					TypedParameter.From(TransitionIndex.FromType<InitToFreeSpinRecovery<SpinResponse>>("InitGame", "FreeSpinRecovery")))
				.InstancePerLifetimeScope();

			// Unlike the others, this controller hooks a whole state, named by a plain string,
			// instead of a transition between two states.
			builder.RegisterType<WorkerStateMachineController>()
				.As<IStateMachineStateController>()
				.WithParameter(
					ResolvedParameter.ForNamed<IWorker>("FreeSpinsEnd")).WithParameter(
					TypedParameter.From<string>("EndOfFreeSpins"))
				.InstancePerLifetimeScope();
			
			builder.RegisterType<WorkerTransitionController>()
				.As<ITransitionController>()
				.WithParameter(
					ResolvedParameter.ForNamed<IWorker>("FreeSpinWinLine")).WithParameter(
					TypedParameter.From(TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin")))
				.InstancePerLifetimeScope();
		}
		
		
	}
}
