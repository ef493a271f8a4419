using Autofac;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using TelmeRia.Shared.Popups.ReSpins.Data.Start;
using TelmeRia.Shared.Popups.ReSpins.Workers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Shared.Popups.ReSpins.Modules.Infra
{
    /// <summary>
    /// What every re-spins popup structure shares: the popups' data from the spin response (a machine may register its own
    /// after this) and the workers that show the start and end popups.
    /// </summary>
    public class ReSpinPopupsCommonModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<DefaultStartReSpinsPopupDataProvider>()
                .As<IStartReSpinsPopupDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<DefaultEndReSpinsPopupDataProvider>()
                .As<IEndReSpinsPopupDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<TriggerReSpinPopupWorker>()
                .Named<IWorker>("Popup_TriggerReSpins_ShowPopup")
                .InstancePerLifetimeScope();

            builder.RegisterType<EndReSpinPopupWorker>()
                .Named<IWorker>("Popup_EndReSpins_ShowPopup")
                .InstancePerLifetimeScope();
        }
    }
}
