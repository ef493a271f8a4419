/*
 * Sets up the Autofac container for the Slot14 machine on top of the dynamic state-machine base
 * module. It pulls in paytable and free-spin popup modules and adds two resume behaviors and
 * graphics parameters with expandable wilds. It also registers animation, footer, bonus, sound and
 * layout components, plus a state controller tied to the end-of-free-spins popup worker. Most
 * registrations are per lifetime scope. The wild activator and the free-spins sound component set
 * no lifetime, so Autofac's default builds a new instance on each resolve.
 */
using System.Collections.Generic;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers ;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.MultipleStates;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot14;
using TelmeRia.Slot.Slot.Slot4;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using ReelsEngine;
using Slots.Common;
using IResourceNameConvention = TelmeRia.Slot.IResourceNameConvention;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot14BuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesStartModule>();
            builder.RegisterModule<FreeSpinPopupsMultipleStatesEndModule>();

            // Both behaviors are registered under IStateMachineBehavior. Resolving an IEnumerable
            // of that service yields both, while a single resolve returns the one registered last.
            builder.RegisterType<EndOfFreeSpinsResumeStateMachineBehavior>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            builder.RegisterType<ScatterResumeStateMachineBehavior>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            // Wild icons (2,1) and (3,1) are listed here and again, separately, for
            // CommonWildActivatorComponent below, so changing the wild set needs both edits.
            builder.Register(c => new DefaultGraphicsSlotParams
                {
                    WildEnumerator = new FullReelWildEnumerator(3),
                    ShowFooterInMiniGame = false,
                    WildIcons = new List<IconDescr>
                    {
                        new IconDescr(2, 1),
                        new IconDescr(3, 1),
                    }
                })
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            // No lifetime modifier, so each resolve builds a new activator. It is registered only
            // as its concrete type, and the dispatcher is taken from the container.
            builder.Register(c => new CommonWildActivatorComponent(5,
                new[] { new IconDescr(2, 1), new IconDescr(3, 1) }, c.Resolve<IDispatcher>()))
                ;

            builder.RegisterType<ExpandableWildOperations>()
                .As<IExpandableWildOperations>()
                .InstancePerLifetimeScope();

            builder.RegisterType<AnticipatorsActivatorComponent>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<OutOfCoinsComponent>()
                .InstancePerLifetimeScope();

            // Also per-dependency and registered as its concrete type. The state listener comes
            // from the container, and the three string arguments are passed exactly as written.
            builder.Register(c => new AlternativeCustomFreeSpinsBgSoundComponent(c.Resolve<SlotStateListenerComponent>(),
                    "sound", "stop_sound",  new[] { @"reels_free_spin_1"}));

            builder.RegisterType<Slot4FooterComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot14StartBonusComponent>()
                .As<StartBonusComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<SymbolIconModelComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ExpandableRegularSpinAnimationComponent>()
                .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ExpandableFreeSpinAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ExpandableBonusAnimationComponent>()
                .As<BonusAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot14ScatterAnimationComponent>()
                .As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();

            // ResolvedParameter fills the controller's IWorker argument from the registration
            // named Popup_EndFreeSpins_ShowPopup. TypedParameter fills its string argument with
            // EndOfFreeSpins.
            builder.RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("Popup_EndFreeSpins_ShowPopup"))
                .WithParameter(TypedParameter.From("EndOfFreeSpins"))
                .InstancePerLifetimeScope();

            // This is one registration exposed as two services, so within a scope resolving
            // GameFeatureManager or BetManager returns the same instance.
            builder.RegisterType<BetManager>()
                .As<GameFeatureManager>()
                .AsSelf()
                .InstancePerLifetimeScope();
        }
    }
}
