/*
 * Extends the slot 309 setup with machine id 362. After base.Load it registers slot 362 components
 * under the base types that consumers already request, which replaces the free-spins progress
 * component, the progressive popup controller and the spin-progress panel controller.
 */
using Autofac;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Slot.Slot261.Progress;
using TelmeRia.Slot.Slot.Slot261.SpinProgress.Controller;
using TelmeRia.Slot.Slot.Slot309.Progress;
using TelmeRia.Slot.Slot.Slot362.Progress;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot362BuilderModule : Slot309BuilderModule
    {
        protected override int MachineId => 362;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);
            builder.RegisterType<Slot362FreeSpinsProgressComponent>().As<Slot261FreeSpinsProgressComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot362ProgressivePopupComponent>().InstancePerLifetimeScope();
            // No lifetime is given, so each resolve creates a new controller, and ExternallyOwned
            // leaves its disposal to the caller rather than the container.
            builder.RegisterType<Slot362ProgressivePopupController>().As<Slot309ProgressivePopupController>().ExternallyOwned();
            builder.RegisterType<Slot261SpinProgressPanelController<Slot362SpinProgressUiControl>>().As<ISlot261SpinProgressPanelController>().InstancePerLifetimeScope();
        }
    }
}
