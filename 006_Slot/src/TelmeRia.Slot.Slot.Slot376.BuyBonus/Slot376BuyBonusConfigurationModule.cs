/*
 * Autofac module that wires up the Slot376 buy-bonus feature. It pulls in the start, button and
 * purchase-popup modules, then registers this slot's popup controllers, timing config, purchase
 * service with its spin-model and spin-response providers, a state-machine behavior and a
 * transition controller. Most services are per lifetime scope, so one instance is shared within a
 * scope; the two UI controllers are externally owned.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.BuyBonus.Button;
using TelmeRia.Shared.Slot.BuyBonus.Module;
using TelmeRia.Shared.Slot.BuyBonus.PurchasePopup;
using TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder.Processors;
using TelmeRia.Shared.Slot.BuyBonus.Service.Api;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot376.BuyBonus.Service;
using TelmeRia.Slot.Slot.Slot376.BuyBonus.Service.Dto;
using TelmeRia.Slot.Slot.Slot376.BuyBonus.Service.Providers;
using TelmeRia.Slot.Slot.Slot376.Model;
using Slots.Common.Controllers;

namespace TelmeRia.Slot.Slot.Slot376.BuyBonus
{
    public class Slot376BuyBonusConfigurationModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            
            builder.RegisterModule<Slot376BuyBonusStartConfigurationModule>();
            builder.RegisterModule<DefaultBuyBonusButtonConfigurationModule>();
            builder.RegisterModule<DefaultBuyBonusPurchasePopupConfigurationModule>();
            
            // ExternallyOwned means Autofac does not dispose these controllers when the scope
            // ends, so whoever holds them must dispose them.
            builder.RegisterType<Slot376BuyBonusItemsController>().ExternallyOwned();
            builder.RegisterType<Slot376BuyBonusTextController>().ExternallyOwned();
            builder.RegisterType<Slot376BuyBonusInteractionController>().As<IBuyBonusPurchasePopupInteractionController>().InstancePerLifetimeScope();
            
            // These values feed the interaction controller: LightShowDelay is the minimum wait
            // while the purchase request runs, and WinDelay is the wait after the winning mode is
            // shown.
            builder.Register(c => new DefaultBuyBonusConfig{LightShowDelay = 5000, WinDelay = 2500}).As<IBuyBonusConfig>().InstancePerLifetimeScope();

            // Registered as itself and as the factory interface, so the interaction controller
            // (concrete type) and code asking for the interface get the same instance within a
            // scope.
            builder.RegisterType<Slot376BuyBonusBonusItemsController>().AsSelf().As<IBuyBonusBonusItemsFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot376BuyBonusTextItemController>().AsSelf().As<IBuyBonusTextItemFactory>().InstancePerLifetimeScope();

            // The service is exposed both by its generic interface and as itself, because the
            // interaction controller takes the concrete Slot376BuyBonusService.
            builder.RegisterType<Slot376BuyBonusService>().As<IBuyBonusService<Slot376BuyBonusDto, Slot376MaasSpinModel>>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<Slot376BuyBonusSpinModelProvider>().As<IProvider<Slot376BuyBonusDto, Slot376MaasSpinModel>>().InstancePerLifetimeScope();
            builder.RegisterType<Slot376BuyBonusSpinResponseProvider>().As<IProvider<Slot376MaasSpinModel, SpinResponse>>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot376BuyBonusStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            
            // Handles the ConditionalTransition from Idle to BeginFreeSpins with a worker;
            // resolving this controller needs an IWorker registered under the name StartFreeSpins.
            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>().WithParameter(ResolvedParameter.ForNamed<IWorker>("StartFreeSpins"))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<ConditionalTransition>("Idle", "BeginFreeSpins"))).InstancePerLifetimeScope();
        }
    }
}
