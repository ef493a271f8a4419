/*
 * Registers the free-spins popups and counter indicator and binds the Scatter state to the
 * trigger-free-spins worker chain. The start, end-with-win and end-without-win popups all use
 * single-action closing. The chain is a series of three steps wrapped with the START_FS_POPUP
 * condition: the trigger popup together with the footer reset, then the background change together
 * with a delay of 100, then the extra free-spins counter worker.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using TelmeRia.Shared.Popups.FreeSpins.Worker;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot370.Workers;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot370.Modules
{
    public class Slot370FreeSpinsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule(new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.SingleAction));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.SingleAction));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.SingleAction));

            builder.RegisterModule<CustomFreeSpinsIndicatorModule>();
            // The indicator config type comes from the Slot390 namespace and serves as this slot's
            // ICustomFreeSpinsIndicatorConfig.
            builder.RegisterType<TelmeRia.Slot.Slot.Slot390.Config.Slot390FreeSpinsCounterConfig>().As<ICustomFreeSpinsIndicatorConfig>().InstancePerLifetimeScope();

            builder.Register(c =>
            {
                // The named background and counter workers must be registered in the container, or
                // resolving this worker fails.
                return new SingleConditionalWorker(
                    new CompositeSeriesWorker(new IWorker[]
                        {
                            new CompositeParallelWorker(new IWorker[]
                                {
                                    c.Resolve<TriggerFreeSpinPopupWorker>(),
                                    c.Resolve<Slot370ResetFooterWorker>(),
                                }),
                            new CompositeParallelWorker(new IWorker[]
                                {
                                    c.ResolveNamed<IWorker>("Change_Background_To_Free_Spin_Worker"),
                                    new DelayWorker(c.Resolve<IFramePulse>(), 100),
                                }),
                            c.ResolveNamed<IWorker>("Extra_Free_Spins_Counter_Worker"),
                        }),
                    c.Resolve<IConditionProvider>(),  "START_FS_POPUP");
            }).Named<IWorker>("Popup_TriggerFreeSpins_ShowPopup")
            .InstancePerLifetimeScope();

            // The string names the state this controller serves; the worker it runs is the
            // conditional chain registered above as Popup_TriggerFreeSpins_ShowPopup.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("Popup_TriggerFreeSpins_ShowPopup"))
                .As<IStateMachineStateController>()
                .WithParameter(new TypedParameter(typeof(string), "Scatter"))
                .InstancePerLifetimeScope();
        }
    }
}
