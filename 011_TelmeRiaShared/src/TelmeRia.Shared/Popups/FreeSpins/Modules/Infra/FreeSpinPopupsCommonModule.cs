using Autofac;
using TelmeRia.Shared.Popups.FreeSpins.Data.Calculator;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Worker;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Shared.Popups.FreeSpins.Modules.Infra
{
    /// <summary>
    /// What every free spins popup structure shares: the popups' data from the spin response (a machine may register its own
    /// after this) and the workers that show the start and end popups.
    /// </summary>
    public class FreeSpinPopupsCommonModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<DefaultFreeSpinQuantityCalculator>()
                .As<IFreeSpinQuantityCalculator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<DefaultStartFreeSpinsPopupDataProvider>()
                .As<IStartFreeSpinsPopupDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<DefaultEndFreeSpinsPopupDataProvider>()
                .As<IEndFreeSpinsPopupDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<TriggerFreeSpinPopupWorker>()
                .AsSelf()
                .Named<IWorker>("Popup_TriggerFreeSpins_ShowPopup")
                .InstancePerLifetimeScope();

            builder.RegisterType<EndFreeSpinPopupWorker>()
                .Named<IWorker>("Popup_EndFreeSpins_ShowPopup")
                .InstancePerLifetimeScope();

            // the popups' conditions (start validation, re-trigger, end with a win)
            builder.RegisterType<TelmeRia.Shared.Popups.FreeSpins.Conditions.FreeSpinPopupsConditionRegistrar>()
                .As<TelmeRia.Core.Conditions.IConditionRegistrar>()
                .InstancePerLifetimeScope();
        }
    }
}
