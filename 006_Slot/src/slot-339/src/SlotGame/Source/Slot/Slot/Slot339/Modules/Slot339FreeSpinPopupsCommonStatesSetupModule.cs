using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.GameStates;
using TelmeRia.Minigame.Application.Application;
using TelmeRia.Shared.Popups.Common.Component;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.Infrastructure;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.CommonActions;
using TelmeRia.Slot.Actions.Infrastructure.Workers;
using TelmeRia.Slot.Actions.Infrastructure.Workers.Popup;
using TelmeRia.Slot.FreeSpins;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Jackpots.Common.Modules.Closing.Bonus;
using TelmeRia.Slot.Slot.Slot339.Actions.Infrastructure.Workers;
using TelmeRia.Slot.Slot.Slot339.StateMachineConfig;
using TelmeRia.Slot.Transfer;

namespace TelmeRia.Slot.Slot.Slot339.Modules
{
    internal class Slot339FreeSpinPopupsCommonStatesSetupModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("Popup_TriggerFreeSpins_ShowPopup"))
                .WithParameter(TypedParameter.From("Scatter"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }
    }
}
