/*
 * Registers the shared jackpot popup pipeline in Autofac: the three closing-style controllers, one
 * data queue, the processor, the controller and factory aggregators, the default data provider and
 * id-to-type mapping, and two named workers. Lifetime-scope registrations give every consumer in a
 * scope the same instance, so the processor and the data provider read one queue. Per-type
 * factories and show controllers come from JackpotPopupModule.
 */
using Autofac;
using TelmeRia.Shared.Popups.Jackpot.Controllers;
using TelmeRia.Shared.Popups.Jackpot.Controllers.Popup;
using TelmeRia.Shared.Popups.Jackpot.Controllers.Show;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Popups.Jackpot.Factory;
using TelmeRia.Shared.Popups.Jackpot.Mapping;
using TelmeRia.Shared.Popups.Jackpot.Workers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Shared.Popups.Jackpot.Modules
{
    public class JackpotPopupCommonModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // ExternallyOwned means Autofac does not dispose these instances; whoever resolves
            // them owns their disposal.
            builder
                .RegisterType<JackpotPopupControllerButtonClose>()
                .ExternallyOwned();

            builder
                .RegisterType<JackpotPopupControllerAutoClose>()
                .ExternallyOwned();
            builder
                .RegisterType<JackpotPopupControllerAutoCloseWithButton>()
                .ExternallyOwned();
            
            // One queue per scope is the shared state: data put here is what the provider dequeues
            // and the processor peeks.
            builder
                .RegisterType<JackpotPopupDataQueue>()
                .InstancePerLifetimeScope();
            
            builder
                .RegisterType<JackpotPopupQueueProcessor>()
                .As<IJackpotPopupProcessor>()
                .InstancePerLifetimeScope();
            
            builder
                .RegisterType<JackpotPopupControllerAggregator>()
                .As<IJackpotPopupController>()
                .InstancePerLifetimeScope();
            
            builder
                .RegisterType<DefaultJackpotPopupDataProvider>()
                .As<IJackpotPopupDataProvider>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<JackpotPopupFactoryAggregator>()
                .As<IJackpotPopupFactoryAggregator>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<DefaultJackpotPopupTypeMapping>()
                .As<IJackpotPopupTypeMapping>()
                .InstancePerLifetimeScope();

            // Workers are registered by name, so they are resolved by these exact strings rather
            // than by type.
            builder
                .RegisterType<JackpotShowNextPopupWorker>()
                .Named<IWorker>("Popup_Jackpot_ShowNextPopup")
                .InstancePerLifetimeScope();
            
            builder
                .RegisterType<JackpotPopupsProcessWorker>()
                .Named<IWorker>("Popup_Jackpot_ProcessAllPopups")
                .InstancePerLifetimeScope();
        }
    }
}
