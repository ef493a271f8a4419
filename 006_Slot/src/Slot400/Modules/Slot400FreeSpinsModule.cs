/*
 * Wires the Slot400 free-spins feature into Autofac: popup modules, scat-icon collection services,
 * recovery and win-box workers, and the state-machine controllers that run them. Workers are
 * registered under names from the nested Workers class, and some are grouped into
 * CompositeSequenceWorker instances. Each WorkerStateMachineController registration is given one
 * named worker and a string argument. Several worker names resolved here, such as the footer and
 * popup ones, are not registered in this module, so another module must supply them before these
 * workers are resolved.
 */
using Autofac;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Controller;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Processor;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Data;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.Controller;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.Fly;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.UI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot336.Features.Footer;
using TelmeRia.Slot.Slot.Slot336.Features.Footer.Worker;
using TelmeRia.Slot.Slot.Slot400.WinLines;
using TelmeRia.Slot.Slot.Slot400.Features.FreeSpins;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Slot.Slot.Slot336.FreeSpins;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Worker;

namespace TelmeRia.Slot.Slot.Slot400.Modules
{
    public class Slot400FreeSpinsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            // The start and end-with-win popups use the Closed closing structure, while re-trigger
            // and end-without-win use None.
            builder.RegisterModule(new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.Closed));
            builder.RegisterModule(new FreeSpinSeparatePopupsReTriggerModule(PopupClosingStructureType.None));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.Closed));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.None));
            builder.RegisterType<Slot336FreeSpinWinBoxUpdateComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336ScatBlocksPanelHolder>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336ScatDataProvider>().As<ISlot336ScatDataProvider>().InstancePerLifetimeScope();
            // The Slot400 processor fills the Slot336 scat-icon processor interface, so the
            // Slot336 components that depend on it get the Slot400 implementation.
            builder.RegisterType<Slot400ScatIconsProcessor>().As<ISlot336ScatIconsProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336ScatIconAnimController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336ScatIconRevealController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336FlyObjectIconProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336FlyObjectPanelProcessor>().InstancePerLifetimeScope();

            // These are three registrations of the same controller for one interface, differing
            // only in the string argument. Resolving IEnumerable<ISlot336ScatIconController>
            // yields all three, while a single resolve returns the last one registered, the Red
            // one.
            builder.RegisterType<Slot336PanelScatController>()
                .As<ISlot336ScatIconController>()
                .WithParameter(TypedParameter.From("Blue")).InstancePerLifetimeScope();
            builder.RegisterType<Slot336PanelScatController>()
                .As<ISlot336ScatIconController>()
                .WithParameter(TypedParameter.From("Green")).InstancePerLifetimeScope();
            builder.RegisterType<Slot336PanelScatController>()
                .As<ISlot336ScatIconController>()
                .WithParameter(TypedParameter.From("Red")).InstancePerLifetimeScope();
            builder.RegisterType<Slot336RecoverIconsWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336FreeSpinWinBoxRecoveryWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot336EndFreeSpinsPopupDataProvider>().As<IEndFreeSpinsPopupDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot400BeginFreeSpinsUpdateFakeReelsResetWinWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot400ClearWinLinesWorker>().InstancePerLifetimeScope();
            // This is a named registration only, so the worker is reachable just through
            // ResolveNamed with Workers.ScatSymbolsCollection, as the ScatIcon controller below
            // does.
            builder.RegisterType<Slot336ProcessIconsWorker>()
                .Named<IWorker>(Workers.ScatSymbolsCollection)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot336CompleteIconsWorker>()
                .Named<IWorker>(Workers.ScatSymbolsCollectionEndOfFreeSpin)
                .InstancePerLifetimeScope();

            // The delegate runs at resolve time, so the footer and popup worker names must be
            // registered by then or resolution throws. The footer worker is listed first and the
            // end popup second.
            builder.Register(c => new CompositeSequenceWorker(
                c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusySpin"),
                c.ResolveNamed<IWorker>("Popup_EndFreeSpins_ShowPopup")
            )).Named<IWorker>(Workers.EndFreeSpins).InstancePerLifetimeScope();

            // Icon recovery is listed before win-box recovery. Both are resolved by type, which
            // matches their RegisterType calls above.
            builder.Register(c => new CompositeSequenceWorker(
                c.Resolve<Slot336RecoverIconsWorker>(),
                c.Resolve<Slot336FreeSpinWinBoxRecoveryWorker>()
            )).Named<IWorker>(Workers.FreeSpinRecovery).InstancePerLifetimeScope();
            
            // Used by the controller registered with "Scatter" below. It lists the trigger popup,
            // then win-line clearing, then the fake-reel reset, in that order.
            builder.Register(c => new CompositeSequenceWorker(
                c.ResolveNamed<IWorker>("Popup_TriggerFreeSpins_ShowPopup"),
                c.Resolve<Slot400ClearWinLinesWorker>(),
                c.Resolve<Slot400BeginFreeSpinsUpdateFakeReelsResetWinWorker>()
            )).Named<IWorker>(Workers.BeginFreeSpinsResetWinBox).InstancePerLifetimeScope();

            // Each controller registration fills its IWorker constructor parameter by matching on
            // the parameter type and resolving a named worker, and fills a string parameter
            // through TypedParameter. All five registrations serve IStateMachineStateController,
            // so a consumer that takes an enumerable receives every one.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter((parameter, context) => parameter.ParameterType == typeof(IWorker),
                    (parameter, context) => context.ResolveNamed<IWorker>(Workers.ScatSymbolsCollection))
                .WithParameter(TypedParameter.From("ScatIcon")).As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter((parameter, context) => parameter.ParameterType == typeof(IWorker),
                    (parameter, context) => context.ResolveNamed<IWorker>(Workers.ScatSymbolsCollectionEndOfFreeSpin))
                .WithParameter(TypedParameter.From("ScatIconCollectAll")).As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
            
            // Here the string argument reuses the worker name constant instead of a literal, so
            // renaming that constant changes both values.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter((parameter, context) => parameter.ParameterType == typeof(IWorker),
                    (parameter, context) => context.ResolveNamed<IWorker>(Workers.FreeSpinRecovery))
                .WithParameter(TypedParameter.From(Workers.FreeSpinRecovery)).As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter((parameter, context) => parameter.ParameterType == typeof(IWorker),
                    (parameter, context) => context.ResolveNamed<IWorker>(Workers.EndFreeSpins))
                .WithParameter(TypedParameter.From("EndOfFreeSpins")).As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter((parameter, context) => parameter.ParameterType == typeof(IWorker),
                    (parameter, context) => context.ResolveNamed<IWorker>(Workers.BeginFreeSpinsResetWinBox))
                .WithParameter(TypedParameter.From("Scatter")).As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// These registration names are shared between the Named calls and the ResolveNamed lookups
        /// in this module. A mismatch fails at resolve time, not at compile time.
        /// </summary>
        private class Workers
        {
            public const string EndFreeSpins = "EndFreeSpins";
            public const string ScatSymbolsCollection = "ScatSymbolsCollection";
            public const string FreeSpinRecovery = "FreeSpinRecovery";
            public const string ScatSymbolsCollectionEndOfFreeSpin = "ScatSymbolsCollectionEndOfFreeSpin";
            public const string BeginFreeSpinsResetWinBox = "BeginFreeSpinsResetWinBox";
        }
    }
}
