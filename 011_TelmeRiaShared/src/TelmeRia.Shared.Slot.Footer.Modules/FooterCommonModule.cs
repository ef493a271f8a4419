/*
 * Autofac module that registers the shared footer components, the win amount controller, the sound
 * model factory and four footer state workers, each as one instance per lifetime scope.
 */
using Autofac;
using TelmeRia.Shared.Slot.Footer.Sounds;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.Footer.Worker;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Shared.Slot.Footer.Modules
{
    public class FooterCommonModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FooterSoundComponent>().InstancePerLifetimeScope();

            // Anything that asks for FooterComponent receives FooterWithGameStateMachine.
            builder.RegisterType<FooterWithGameStateMachine>().As<FooterComponent>().InstancePerLifetimeScope();

            // One registration is exposed as two interfaces and as itself, so all three resolve to
            // the same instance within a scope.
            builder.RegisterType<FooterWinAmountController>()
                .As<IFooterWinAmountController>()
                .As<IFooterWinAmountCalculatorController>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<FooterSoundModelFactory>()
                .As<IFooterSoundModelFactory>()
                .InstancePerLifetimeScope();

            // Each worker resolves both as its own type and as an IWorker keyed by the given name.
            // Both paths share one instance per scope, so each name string here must match the one
            // used at lookup.
            builder.RegisterType<FooterToBusySpinWorker>()
                .AsSelf()
                .Named<IWorker>("Footer_UpdateState_ToBusySpin")
                .InstancePerLifetimeScope();
            builder.RegisterType<FooterToBusyStopWorker>()
                .AsSelf()
                .Named<IWorker>("Footer_UpdateState_ToBusyStop")
                .InstancePerLifetimeScope();
            builder.RegisterType<FooterToIdleSpinWorker>()
                .AsSelf()
                .Named<IWorker>("Footer_UpdateState_ToIdleSpin")
                .InstancePerLifetimeScope();
            builder.RegisterType<FooterToIdleStopWorker>()
                .AsSelf()
                .Named<IWorker>("Footer_UpdateState_ToIdleStop")
                .InstancePerLifetimeScope();
        }
    }
}
