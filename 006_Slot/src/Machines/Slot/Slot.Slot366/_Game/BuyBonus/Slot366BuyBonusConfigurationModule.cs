/*
 * Autofac module that wires the Slot366 buy-bonus popup into the container. It registers the
 * popup's item and text controllers, the interaction controller that plays the purchase animation,
 * and the timing values that animation uses. It also registers the purchase service and two
 * providers, typed DTO to spin model and spin model to SpinResponse. The state-machine pieces that
 * lead from idle into respins come last.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.BuyBonus.PurchasePopup;
using TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder.Processors;
using TelmeRia.Shared.Slot.BuyBonus.Service.Api;
using TelmeRia.Shared.Slot.BuyBonus.Stm;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot366.BuyBonus.Service;
using TelmeRia.Slot.Slot.Slot366.BuyBonus.Service.Dto;
using TelmeRia.Slot.Slot.Slot366.BuyBonus.Service.Providers;
using TelmeRia.Slot.Slot.Slot366.Model.Spin;

namespace TelmeRia.Slot.Slot.Slot366.BuyBonus
{
	public class Slot366BuyBonusConfigurationModule : Autofac.Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			base.Load(builder);
			
			// ExternallyOwned means Autofac does not dispose these instances when the scope ends,
			// so whoever resolves them is responsible for disposing them.
			builder.RegisterType<Slot366BuyBonusItemsController>().ExternallyOwned();
			builder.RegisterType<Slot366BuyBonusTextController>().ExternallyOwned();
			builder.RegisterType<Slot366BuyBonusInteractionController>().As<IBuyBonusPurchasePopupInteractionController>().InstancePerLifetimeScope();

			// The interaction controller passes these values to GameTimer.Wait: LightShowDelay is
			// the pause before the purchase result is awaited, and WinDelay is the pause after a
			// win highlight.
			builder.Register(c => new DefaultBuyBonusConfig
			{
				LightShowDelay = 5000,
				WinDelay = 2500
			}).As<IBuyBonusConfig>().InstancePerLifetimeScope();

			// Registered both as the shared factory interface and as the concrete class, because
			// the interaction controller takes the concrete type; per lifetime scope, both resolve
			// to the same instance.
			builder.RegisterType<Slot366BuyBonusBonusItemsController>()
				.As<IBuyBonusBonusItemsFactory, Slot366BuyBonusBonusItemsController>().InstancePerLifetimeScope();
			builder.RegisterType<Slot366BuyBonusTextItemController>()
				.As<IBuyBonusTextItemFactory, Slot366BuyBonusTextItemController>().InstancePerLifetimeScope();

			// The concrete service type is also exposed so the interaction controller can depend
			// on it directly.
			builder.RegisterType<Slot366BuyBonusService>().As<IBuyBonusService<Slot366BuyBonusDto, Slot366MaasSpinModel>, Slot366BuyBonusService>()
				.InstancePerLifetimeScope();
			builder.RegisterType<Slot366BuyBonusSpinModelProvider>().As<IProvider<Slot366BuyBonusDto, Slot366MaasSpinModel>>().InstancePerLifetimeScope();
			builder.RegisterType<Slot366BuyBonusSpinResponseProvider>().As<IProvider<Slot366MaasSpinModel, SpinResponse>>().InstancePerLifetimeScope();

			// The named worker and the "Idle" to "BeginRespins" transition strings have to match
			// exactly the worker's registration name and the state machine's state names.
			builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
				.WithParameter(ResolvedParameter.ForNamed<IWorker>("BeginReSpins"))
				.WithParameter(new TypedParameter(typeof(TransitionIndex),
				TransitionIndex.FromType<ConditionalTransition>("Idle",
					"BeginRespins")))
				.InstancePerLifetimeScope();

			builder.RegisterType<DefaultBuyBonusReSpinsStateMachineBehaviour<SpinResponse>>()
				.As<IStateMachineBehavior>()
				.InstancePerLifetimeScope();
		}
	}
}
