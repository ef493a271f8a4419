/*
 * Registers the free-spin flow in Autofac. It adds the shared popup module, then start,
 * re-trigger, end-with-win and end-without-win popup modules that all use a transition before
 * start. It also adds a worker-driven state controller built around the ScatterCompositeWorker,
 * and the animation and indicator components, each kept once per lifetime scope.
 */
namespace TelmeRia.Slot.Slot.Slot390.Module
{
    using Autofac;
    using Autofac.Core;

    using TelmeRia.Shared.Popups;
    using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
    using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
    using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
    using TelmeRia.Shared.Slot.WorkersInfra.Workers;
    using TelmeRia.Slot.Actions.Lines.Animations;
    using TelmeRia.Slot.Slot.Slot384.Components;
    using TelmeRia.Slot.Slot.Slot390.Footer;

    public class Slot390FreeSpinsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule(new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.WithTransitionBeforeStart));
            builder.RegisterModule(new FreeSpinSeparatePopupsReTriggerModule(PopupClosingStructureType.WithTransitionBeforeStart));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.WithTransitionBeforeStart));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.WithTransitionBeforeStart));

            // The named parameter fills the IWorker constructor argument with the IWorker
            // registered under the name ScatterCompositeWorker, so resolution fails if none
            // carries that name. The typed parameter fills a string argument with Scatter.
            builder.RegisterType<WorkerStateMachineController>()
                   .As<IStateMachineStateController>()
                   .WithParameter(ResolvedParameter.ForNamed<IWorker>("ScatterCompositeWorker"))
                   .WithParameter(TypedParameter.From("Scatter"))
                   .InstancePerLifetimeScope();


            // Exposed only as the base FreeSpinAnimationComponent type, so consumers asking for
            // that type receive this subclass.
            builder.RegisterType<Slot384MultiEngineFreeSpinAnimationComponent>()
                   .As<FreeSpinAnimationComponent>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot390FreeSpinIndicatorComponent>()
                   .InstancePerLifetimeScope();
        }
    }
}
