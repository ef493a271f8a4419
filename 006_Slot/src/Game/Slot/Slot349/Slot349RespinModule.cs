/*
 * Wires the Slot349 respin feature into Autofac: action providers, icon, indicator and
 * anticipation controllers, popups, jackpot pieces, and the workers that run at each respin step.
 * Load calls one helper per area. Several helpers build CompositeSequenceWorker chains, whose
 * members are listed in the order they are meant to run. These chains are bound either to
 * state-machine transitions through WorkerTransitionController or to states through
 * WorkerStateMachineController. Registrations are linked by the string names in the nested
 * constant classes. The composite lambdas resolve their parts only when the composite itself is
 * resolved, so the order of helper calls does not matter for them.
 */
#region using

using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Popups.ReSpins.Controllers.SingleStructure;
using TelmeRia.Shared.Popups.ReSpins.Modules.Infra;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SingleStructure;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot349.Animations.Workers;
using TelmeRia.Slot.Slot.Slot349.CashIcons;
using TelmeRia.Slot.Slot.Slot349.Jackpots.Ui;
using TelmeRia.Slot.Slot.Slot349.ReSpins.ActionProviders;
using TelmeRia.Slot.Slot.Slot349.ReSpins.Anticipation;
using TelmeRia.Slot.Slot.Slot349.ReSpins.Dial;
using TelmeRia.Slot.Slot.Slot349.ReSpins.Icons;
using TelmeRia.Slot.Slot.Slot349.ReSpins.Indicator;
using TelmeRia.Slot.Slot.Slot349.ReSpins.Popus;
using TelmeRia.Slot.Slot.Slot349.ReSpins.Workers;
using TelmeRia.Core.Sounds;

#endregion

namespace TelmeRia.Slot.Slot.Slot349.Module
{
    /// <summary>
    /// Names such as "Footer_UpdateState_ToBusyStop" and "FreeSpinsSounds" are resolved here but
    /// not registered in this class. Some other registration in the same container must supply
    /// them, or resolving the workers that use them fails.
    /// </summary>
    public class Slot349RespinModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            RegisteActionProviders(builder);

            RegisterBeginReSpins(builder);

            RegisterRecovery(builder);

            RegisterEndReSpins(builder);

            RegisterReSpinPopups(builder);

            RegisterIcons(builder);

            RegisterWorkers(builder);

            RegisterIndicator(builder);

            RegisterAnticipation(builder);

            RegisterJackpotRespins(builder);

            RegisterJackpotPopups(builder);
        }
        /// <summary>
        /// Registered only as its concrete type, so a consumer must ask for Slot349JackpotPopup
        /// itself. One instance is shared within each lifetime scope.
        /// </summary>
        private void RegisterJackpotPopups(ContainerBuilder builder)
        {
            builder
                .RegisterType<Slot349JackpotPopup>()
                .InstancePerLifetimeScope();
        }
        private void RegisterJackpotRespins(ContainerBuilder builder)
        {
            builder
                .RegisterType<Slot349JackpotDialController>()
                .InstancePerLifetimeScope();

            // The worker's ISocialJackpotItemController argument comes from the registration named
            // "Slot349MegaJackpot" instead of the default one. This worker is also the first step
            // of the ReSpinsEnd composite.
            builder
                .RegisterType<Slot349ProcessSocialJackpotWorker>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemController>("Slot349MegaJackpot"));
        }
        /// <summary>
        /// Both anticipation types are registered only as themselves, one instance per lifetime
        /// scope.
        /// </summary>
        private void RegisterAnticipation(ContainerBuilder builder)
        {
            builder
                .RegisterType<Slot349ReSpinAnticipationController>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot349ReSpinAnticipationDataProvider>()
                .InstancePerLifetimeScope();

        }
        private void RegisterRecovery(ContainerBuilder builder)
        {
            // The state controller gets the recovery worker by the Workers.ReSpinsRecovery name
            // and the state name "RespinsRecovery". The parameter is evaluated when the controller
            // is built, so it may be registered before its worker.
            builder
                .RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinsRecovery))
                .WithParameter(new TypedParameter(typeof(string), "RespinsRecovery"))
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot349ReSpinsRecoveryWorker>()
                .Named<IWorker>(Workers.ReSpinsRecovery)
                .InstancePerLifetimeScope();

        }
        private void RegisterIndicator(ContainerBuilder builder)
        {
            // Exposed only through its interface, so resolving the concrete class directly would
            // fail.
            builder
                .RegisterType<Slot349ReSpinIndicatorController>()
                .As<ISlot349ReSpinIndicatorController>()
                .InstancePerLifetimeScope();
        }
        /// <summary>
        /// Sticky-icon controller, processor and movement controller are reachable only through
        /// their interfaces. The provider, reel-state controller and cash value provider are
        /// reachable only as concrete types.
        /// </summary>
        private void RegisterIcons(ContainerBuilder builder)
        {
            builder.
                RegisterType<Slot349StickyIconsProvider>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot349ReSpinReelStateController>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<StickyIconController>()
                .As<IStickyIconController>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot349StickyIconProcessor>()
                .As<ISlot349StickyIconProcessor>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot349CashIconValueProvider>()
                .InstancePerLifetimeScope();

            // TypedParameter matches by type. Any string constructor parameter receives
            // "sticky_holder" and any int parameter receives 18. A constructor with two parameters
            // of either type would get the same value in both.
            builder
                .RegisterType<ReelsAreaIconMovementController>()
                .WithParameter(TypedParameter.From("sticky_holder"))
                .WithParameter(new TypedParameter(typeof(int), 18))
                .As<IIconMovementController>()
                .InstancePerLifetimeScope();
        }
        private void RegisterWorkers(ContainerBuilder builder)
        {
            // The keyed lookup on SpinType.FreeSpins picks the stop action provider registered in
            // RegisteActionProviders. Within this module, that provider is the only one keyed on
            // that value.
            builder
                .RegisterType<Slot349ReSpinSlotStopWorker>()
                .Named<IWorker>(Workers.ReSpinStopSpin)
                .WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>(SpinType.FreeSpins))
                .InstancePerLifetimeScope();

            // These three have no lifetime call, so Autofac's default applies and each Resolve in
            // the composites below creates a new instance.
            builder
                .RegisterType<Slot349SlotStopIndicatorWorker>();

            builder
                .RegisterType<Slot349ReSpinAfterSlotStopWorker>();

            builder
                .RegisterType<Slot349ReSpinsDialWorker>();

            builder
                .RegisterType<SlotActionWorker>()
                .Named<IWorker>(Workers.ReSpinStartSpin)
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.ReSpinStart))
                .InstancePerLifetimeScope();

            // Start chain order: footer to busy-stop, stop indicator, the respin start action,
            // then the footer worker again. The footer worker is resolved twice, and whether both
            // entries are one object depends on its own registration.
            builder
                .Register((c) =>
                 {
                     return new CompositeSequenceWorker(new IWorker[]
                     {
                         c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
                         c.Resolve<Slot349SlotStopIndicatorWorker>(),
                         c.ResolveNamed<IWorker>(Workers.ReSpinStartSpin),
                         c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop")
                     });
                 })
                .Named<IWorker>(Workers.ReSpinStartSpinWithFooterUpdate)
                .InstancePerLifetimeScope();

            // Stop chain order: footer, reel stop using the free-spins-keyed provider, after-stop
            // processing, the dial worker, then footer again. The dial step is placed after the
            // stop and after-stop workers in the array.
            builder
                .Register((c) =>
                {
                    return new CompositeSequenceWorker(new IWorker[]
                     {
                         c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
                         c.ResolveNamed<IWorker>(Workers.ReSpinStopSpin),
                         c.Resolve<Slot349ReSpinAfterSlotStopWorker>(),
                         c.Resolve<Slot349ReSpinsDialWorker>(),
                         c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),

                     });
                })
                .Named<IWorker>(Workers.ReSpinStopSpinWithFooterUpdate)
                .InstancePerLifetimeScope();

            // Each WorkerTransitionController here is a separate registration of
            // ITransitionController. A consumer resolving all of them gets one per transition,
            // while a single Resolve returns only the last registered. This one runs the start
            // chain on the Respins to MakeRequest transition.
            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStartSpinWithFooterUpdate))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<RespinsToMakeRequest>(
                     "Respins",
                     "MakeRequest")))
                .InstancePerLifetimeScope();

            // The Stop and End transition types both go from MakeRequest to the state "Stop" and
            // run the same stop chain. A final respin therefore goes through the same reel-stop
            // steps as one that continues.
            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStopSpinWithFooterUpdate))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRespins<SpinResponse>>(
                    "MakeRequest",
                    "Stop")))
                .InstancePerLifetimeScope();

            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ReSpinStopSpinWithFooterUpdate))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToEndRespins<SpinResponse>>(
                    "MakeRequest",
                    "Stop")))
                .InstancePerLifetimeScope();
        }
        private void RegisteActionProviders(ContainerBuilder builder)
        {
            // Both providers take the IReelSoundModel named "FreeSpinsSounds" instead of the
            // default sound model. The start provider is found only by the
            // ActionProviders.ReSpinStart name.
            builder
                .RegisterType<Slot349ReSpinsSlotStartActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.ReSpinStart)
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();

            // This single registration carries both a name and a SpinType.FreeSpins key. With
            // InstancePerLifetimeScope, both lookups return the same instance within a scope.
            builder
                .RegisterType<Slot349ReSpinSlotStopActionProvider>()
                .Named<ISlotActionProvider>(ActionProviders.ReSpinStop)
                .Keyed<ISlotActionProvider>(SpinType.FreeSpins)
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .InstancePerLifetimeScope();
        }
        private void RegisterBeginReSpins(ContainerBuilder builder)
        {
            // Registered as a concrete type so the ReSpinsStart composite can resolve it directly
            // by class.
            builder
                .RegisterType<Slot349BeginReSpinsWorker>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot349BeginRespinIconAnimationWorker>()
                .InstancePerLifetimeScope();

            // Respin entry sequence: flying peppers, icon animation, the trigger popup named
            // "Popup_TriggerReSpins_ShowPopup", then the begin worker.
            builder
                .Register((c) =>
                {
                    return new CompositeSequenceWorker(new IWorker[]
                     {
                         c.Resolve<Slot349FlyingPeppersWorker>(),
                         c.Resolve<Slot349BeginRespinIconAnimationWorker>(),
                         c.ResolveNamed<IWorker>("Popup_TriggerReSpins_ShowPopup"),
                         c.Resolve<Slot349BeginReSpinsWorker>()
                     });
                })
                .Named<IWorker>(CompositeWorkers.ReSpinsStart)
                .InstancePerLifetimeScope();

            // The same composite is attached to two transitions that both end in BeginRespins, one
            // from Stop and one from ExtraWin. Both use the StopToBeginRespins type, so only the
            // state names passed to TransitionIndex.FromType tell the two registrations apart.
            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(CompositeWorkers.ReSpinsStart))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToBeginRespins<SpinResponse>>(
                    "Stop",
                    "BeginRespins")))
                .InstancePerLifetimeScope();

            builder
                .RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(CompositeWorkers.ReSpinsStart))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToBeginRespins<SpinResponse>>(
                    "ExtraWin",
                    "BeginRespins")))
                .InstancePerLifetimeScope();
        }
        private void RegisterEndReSpins(ContainerBuilder builder)
        {
            builder
                .RegisterType<Slot349EndReSpinsWorker>()
                .Named<IWorker>(Workers.EndOfReSpins)
                .InstancePerLifetimeScope();

            // End sequence: the social jackpot worker, the end popup, then the end worker. It runs
            // as the body of the "EndOfRespins" state controller registered below.
            builder
                .Register((c) =>
                {
                    return new CompositeSequenceWorker(new IWorker[]
                     {
                         c.Resolve<Slot349ProcessSocialJackpotWorker>(),
                         c.ResolveNamed<IWorker>("Popup_EndReSpins_ShowPopup"),
                         c.ResolveNamed<IWorker>(Workers.EndOfReSpins)
                     });
                })
                .Named<IWorker>(CompositeWorkers.ReSpinsEnd)
                .InstancePerLifetimeScope();

            // A second WorkerStateMachineController registration under
            // IStateMachineStateController. This one is paired with the recovery controller, and
            // the state-name strings are what distinguish them.
            builder
                .RegisterType<WorkerStateMachineController>()
                .As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(CompositeWorkers.ReSpinsEnd))
                .WithParameter(new TypedParameter(typeof(string), "EndOfRespins"))
                .InstancePerLifetimeScope();
        }
        private void RegisterReSpinPopups(ContainerBuilder builder)
        {
            // The shared popup module is added first. The start and end popup modules are both
            // configured with the default closing structure.
            builder.RegisterModule<ReSpinPopupsCommonModule>();
            builder.RegisterModule(new SingleStructureReSpinsStartPopupModule(PopupClosingStructureType.Default));
            builder.RegisterModule(new SingleStructureReSpinsEndPopupModule(PopupClosingStructureType.Default));
            // Not disposed by the container because of ExternallyOwned. This close controller is
            // the type argument of the start popup controller registered next.
            builder
                .RegisterType<Slot349SingleStructureReSpinsStartPopupButtonCloseController>()
                .ExternallyOwned();

            builder
                .RegisterType<SingleStructureReSpinsStartController<Slot349SingleStructureReSpinsStartPopupButtonCloseController>>()
                .As<IReSpinsStartPopupController>()
                .InstancePerLifetimeScope();

            // Like the start one, this close controller is externally owned and serves as the type
            // argument of the end popup controller below.
            builder
                .RegisterType<Slot349SingleStructureReSpinsEndPopupAutoButtonCloseController>()
                .ExternallyOwned();

            builder
                .RegisterType<SingleStructureReSpinsEndController<Slot349SingleStructureReSpinsEndPopupAutoButtonCloseController>>()
                .As<IReSpinsEndPopupController>()
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// These names link registrations to ResolveNamed and ResolvedParameter lookups in this
        /// class. If a value changes on one side only, the mismatch fails when the service is
        /// resolved, not when the container is built.
        /// </summary>
        class Workers
        {
            public const string ReSpinStartSpin = "ReSpinStartSpin";
            public const string ReSpinStopSpin = "ReSpinStopSpin";
            public const string ReSpinStartSpinWithFooterUpdate = "ReSpinStartSpinWithFooterUpdate";
            public const string ReSpinStopSpinWithFooterUpdate = "ReSpinStopSpinWithFooterUpdate";
            public const string EndOfReSpins = "EndOfReSpins";
            public const string ReSpinsRecovery = "ReSpinsRecovery";
        }

        /// <summary>
        /// Names of the two composite chains. ReSpinsStart feeds two transitions, and ReSpinsEnd
        /// feeds the end-of-respins state controller.
        /// </summary>
        class CompositeWorkers
        {
            public const string ReSpinsStart = "ReSpinsStart";
            public const string ReSpinsEnd = "ReSpinsEnd";
        }

        /// <summary>
        /// Names for the two action providers. ReSpinStart is what the start action worker looks
        /// up, while the stop worker reaches its provider through the FreeSpins key instead.
        /// </summary>
        class ActionProviders
        {

            public const string ReSpinStart = "ReSpinStart";
            public const string ReSpinStop = "ReSpinStop";
        }
    }
}
