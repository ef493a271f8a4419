/*
 * Registers the Slot339 respin feature in an Autofac container: the sound controller,
 * start/end/info popups, reel start/stop action providers, the frame, the panel, sticky icon
 * processors and the workers that run at each respin step. Most parts are registered by string
 * name, then combined into CompositeSequenceWorker lists and bound to state machine transitions
 * (WorkerTransitionController) or states (WorkerStateMachineController). Names are only checked
 * when something is resolved, so a name must match exactly between where it is registered and
 * where it is resolved. Almost everything is InstancePerLifetimeScope, so all consumers within one
 * scope share one instance of each part.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.ReSpins;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using TelmeRia.Shared.Popups.ReSpins.Modules.Infra;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SingleStructure;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot339.Jackpot.Worker;
using TelmeRia.Slot.Slot.Slot339.Progress.Panel.Worker;
using TelmeRia.Slot.Slot.Slot339.ReSpins;
using TelmeRia.Slot.Slot.Slot339.ReSpins.FakeReels;
using TelmeRia.Slot.Slot.Slot339.ReSpins.Panel;
using TelmeRia.Slot.Slot.Slot339.ReSpins.Popups.End;
using TelmeRia.Slot.Slot.Slot339.ReSpins.Popups.Info;
using TelmeRia.Slot.Slot.Slot339.ReSpins.Popups.Start;
using TelmeRia.Slot.Slot.Slot339.ReSpins.Sounds;
using TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons.ActionProviders;
using TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons.Helpers;
using TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons.IconProcessors;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.Sounds;

namespace TelmeRia.Slot.Slot.Slot339.Modules
{
    internal class Slot339ReSpinsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot339ReSpinSoundController>().InstancePerLifetimeScope();

            // The order of these calls does not decide which named parts the lambdas below get,
            // because they look up names only at resolve time, after the container is built.
            RegisterReSpinPopups(builder);
            RegisterSlotActionProviders(builder);
            RegisterReSpinFrame(builder);
            RegisterWorkers(builder);
            RegisterReSpins(builder);
            RegisterStickyIcons(builder);
            RegisterReSpinsPanel(builder);
        }

        private void RegisterReSpinFrame(ContainerBuilder builder)
        {
            builder.RegisterType<Slot339ReSpinFrame>().InstancePerLifetimeScope();
            builder.RegisterType<Slot339ReSpinFrameController>().InstancePerLifetimeScope();
        }

        private void RegisterReSpinsPanel(ContainerBuilder builder)
        {
            builder.RegisterType<Slot339ReSpinPanel>().InstancePerLifetimeScope();
        }

        private void RegisterStickyIcons(ContainerBuilder builder)
        {
            builder.RegisterType<Slot339DenominationHelper>().InstancePerLifetimeScope();
            // Registered under their own concrete types, so consumers ask for these classes
            // directly, not an interface.
            builder.RegisterType<Slot339StickyIconInitializer>().InstancePerLifetimeScope();
             
            builder.RegisterType<Slot339PlusOneIconsProcessor>().InstancePerLifetimeScope();

            // Once Named is used, this type is only registered under that keyed service; resolving
            // the concrete type or an unnamed IStickyIconProcessor does not return it.
            builder.RegisterType<Slot339GoldBagIconProcessor>()
              .InstancePerLifetimeScope()
              .Named<IStickyIconProcessor>("GoldBag");

            builder.RegisterType<Slot339SilverBagIconProcessor>()
                .InstancePerLifetimeScope()
                .Named<IStickyIconProcessor>("SilverBag");

            // The ResolvedParameter fills the decorator's IStickyIconProcessor constructor
            // argument with the "GoldBag" processor; both are scoped, so within a scope the
            // decorator wraps the same instance the "GoldBag" name returns.
            builder.RegisterType<Slot339GoldBagWithPlusSpinIconProcessorDecorator>()
                .WithParameter(ResolvedParameter.ForNamed<IStickyIconProcessor>("GoldBag"))
                .InstancePerLifetimeScope()
                .Named<IStickyIconProcessor>("GoldBagWithPlusSpin");

            // Same pattern as the gold decorator above, wrapping the "SilverBag" processor.
            builder.RegisterType<Slot339SilverBagWithPlusSpinIconProcessorDecorator>()
                .WithParameter(ResolvedParameter.ForNamed<IStickyIconProcessor>("SilverBag"))
                .InstancePerLifetimeScope()
                .Named<IStickyIconProcessor>("SilverBagWithPlusSpin");

            // This is the only unnamed IStickyIconProcessor registered here, so plain
            // IStickyIconProcessor dependencies get this composite; it receives the four named
            // processors in the order silver, silver plus spin, gold, gold plus spin.
            builder.Register(c =>
                    new CompositeStickyIconProcessor(new IStickyIconProcessor[]
                    {
                        c.ResolveNamed<IStickyIconProcessor>("SilverBag"),
                        c.ResolveNamed<IStickyIconProcessor>("SilverBagWithPlusSpin"),
                        c.ResolveNamed<IStickyIconProcessor>("GoldBag"),
                        c.ResolveNamed<IStickyIconProcessor>("GoldBagWithPlusSpin")
                    }))
                .As<IStickyIconProcessor>()
                .InstancePerLifetimeScope();

            // The remaining sticky icon types are resolved by concrete type and share one instance
            // per scope.
            builder.RegisterType<Slot339StickyIconFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot339StickyIconsHolder>().InstancePerLifetimeScope();
            builder.RegisterType<Slot339StickyIconsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot339StickyIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot339ReSpinLandingIconAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot339ReSpinFinalWinAnimator>().InstancePerLifetimeScope();
        }

        private void RegisterReSpins(ContainerBuilder builder)
        {
            builder.RegisterType<Slot339ReSpinPanel>().InstancePerLifetimeScope();
            // The win data and sticky icon position providers are registered by concrete type so
            // respin workers can take them as constructor dependencies.
            builder.RegisterType<Slot339ReSpinWinDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot339StickyIconPositionProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot339ViewReelsController>().InstancePerLifetimeScope();
        }

        private void RegisterSlotActionProviders(ContainerBuilder builder)
        {
            // The stop provider takes the reel sound model registered elsewhere as
            // "FreeSpinsSounds"; if no such name exists in the container, resolving this provider
            // throws.
            builder.RegisterType<Slot339ReSpinsSlotStopActionProvider>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .Named<ISlotActionProvider>(ActionProviders.ReSpinStop)
                
                .InstancePerLifetimeScope();

            // Besides the shared sound model, the start provider gets the jackpot anticipation
            // controller named "Slot339MegaJackpot", then is stored under the ReSpinStart key that
            // the start-spin worker resolves.
            builder.RegisterType<Slot339ReSpinsSlotStartActionProvider>()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("FreeSpinsSounds"))
                .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>("Slot339MegaJackpot"))
                .Named<ISlotActionProvider>(ActionProviders.ReSpinStart)
                .InstancePerLifetimeScope();
        }

        private void RegisterWorkers(ContainerBuilder builder)
        {
            // Slot339ReSpinRunActionWorker is registered twice under different names; this copy
            // runs the ReSpinStart provider, the one further down runs ReSpinStop.
            builder.RegisterType<Slot339ReSpinRunActionWorker>()
               .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.ReSpinStart))
               .InstancePerLifetimeScope()
               .Named<IWorker>(Workers.RespinStartSpin);
            
            builder.RegisterType<Slot339ProcessIconsWorker>()
                .InstancePerLifetimeScope()
                .Named<IWorker>(Workers.StickIcons);

            // Each WorkerTransitionController here is registered as ITransitionController; Autofac
            // returns all of them when an IEnumerable is resolved and only the last one for a
            // single resolve. This one runs the start-spin worker on the Respins to MakeRequest
            // transition.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinStartSpin))
                .WithParameter(
                    new TypedParameter(typeof(TransitionIndex), TransitionIndex.FromType<RespinsToMakeRequest>("Respins", "MakeRequest")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // Registered by concrete type so the ReSpinsStart lambda below can resolve it without
            // a name.
            builder.RegisterType<Slot339BeginReSpinsWorker>()
                .InstancePerLifetimeScope();

            // ReSpinsStart lists, in order: a progress panel update guarded by the
            // "IsNeedToUpdateProgress" condition, a free spins block (trigger popup, indicator,
            // begin) guarded by "IsScatter", the respins trigger popup, and the begin-respins
            // worker. Condition names are strings passed to IConditionProvider.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
                {
                    new SingleConditionalWorker(c.Resolve<Slot339UpdateProgressPanelWorker>(),
                        c.Resolve<IConditionProvider>(), "IsNeedToUpdateProgress"),

                    new SingleConditionalWorker(
                        new CompositeSequenceWorker(new IWorker[]
                        {
                            c.ResolveNamed<IWorker>("Popup_TriggerFreeSpins_ShowPopup"),
                            c.ResolveNamed<IWorker>("FreeSpinsIndicatorWorker"),
                            c.ResolveNamed<IWorker>("BeginFreeSpins")
                        }),
                        c.Resolve<IConditionProvider>(), "IsScatter"),
                    c.ResolveNamed<IWorker>("Popup_TriggerReSpins_ShowPopup"),
                    c.Resolve<Slot339BeginReSpinsWorker>()
                }))
                .Named<IWorker>("ReSpinsStart")
                .InstancePerLifetimeScope();

            // The literal name matches Workers.StopToBeginReSpins, which the next registration
            // resolves.
            builder.RegisterType<Slot339CashIconsWinAnimationWorker>()
                .Named<IWorker>("StopToBeginReSpins")
                .InstancePerLifetimeScope();

            // Runs the cash icon win animation on the Stop to BeginRespins transition.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.StopToBeginReSpins))
                .WithParameter(
                    new TypedParameter(typeof(TransitionIndex), 
                        TransitionIndex.FromType<StopToBeginRespins<SpinResponse>>("Stop", "BeginRespins")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // TypedParameter fills the controller's string argument with the state name
            // "BeginRespins", binding the ReSpinsStart sequence to that state.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ReSpinsStart"))
                .WithParameter(new TypedParameter(typeof(string), "BeginRespins"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot339ReSpinsRecoveryWorker>()
                .Named<IWorker>("ReSpinsRecovery")
                .InstancePerLifetimeScope();

            // Binds the recovery worker to the "RespinsRecovery" state in the same way.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ReSpinsRecovery"))
                .WithParameter(new TypedParameter(typeof(string), "RespinsRecovery"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();

            // Second registration of the run-action worker, this time driven by the ReSpinStop
            // provider.
            builder.RegisterType<Slot339ReSpinRunActionWorker>()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(ActionProviders.ReSpinStop))
                .InstancePerLifetimeScope()
                .Named<IWorker>(Workers.ReSpinStopSpin);

            // StopSpinReSpin runs the reel stop action first, then sticks the icons; its name
            // matches CompositeWorkers.StopSpinReSpin used below.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
                {
                    c.ResolveNamed<IWorker>(Workers.ReSpinStopSpin),
                    c.ResolveNamed<IWorker>(Workers.StickIcons),
                }))
                .Named<IWorker>("StopSpinReSpin")
                .InstancePerLifetimeScope();

            // The normal-stop transition and the end-of-respins transition both run the same
            // StopSpinReSpin sequence; as it is scoped, one instance serves both within a scope.
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(CompositeWorkers.StopSpinReSpin))
                .WithParameter(new TypedParameter(
                    typeof(TransitionIndex), 
                    TransitionIndex.FromType<MakeRequestToStopRespins<SpinResponse>>("MakeRequest", "Stop")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(CompositeWorkers.StopSpinReSpin))
                .WithParameter(new TypedParameter(
                    typeof(TransitionIndex),
                    TransitionIndex.FromType<MakeRequestToEndRespins<SpinResponse>>("MakeRequest", "Stop")))
                .As<ITransitionController>()
                .InstancePerLifetimeScope();

            // The end and end-animation workers are named so the ReSpinsEnd sequence can resolve
            // them; the strings match the constants in Workers.
            builder.RegisterType<Slot339EndReSpinsWorker>()
                .Named<IWorker>("EndOfReSpins")
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot339ReSpinEndWinAnimationWorker>()
                .Named<IWorker>("EndOfReSpinsAnimation")
                .InstancePerLifetimeScope();

            // ReSpinsEnd lists jackpot processing, all jackpot popups, the final win animation,
            // the end popup and the end worker, in that order.
            builder.Register(c => new CompositeSequenceWorker(new IWorker[]
                {

                    c.Resolve<Slot339ProcessJackpotWorker>(),
                    c.ResolveNamed<IWorker>("Popup_Jackpot_ProcessAllPopups"),
                    c.ResolveNamed<IWorker>("EndOfReSpinsAnimation"),
                    c.ResolveNamed<IWorker>("Popup_EndReSpins_ShowPopup"),
                    c.ResolveNamed<IWorker>("EndOfReSpins"),
                }))
                .Named<IWorker>("ReSpinsEnd")
                .InstancePerLifetimeScope();

            // Binds the ReSpinsEnd sequence to the "EndOfRespins" state.
            builder.RegisterType<WorkerStateMachineController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("ReSpinsEnd"))
                .WithParameter(new TypedParameter(typeof(string), "EndOfRespins"))
                .As<IStateMachineStateController>()
                .InstancePerLifetimeScope();
        }

        private void RegisterReSpinPopups(ContainerBuilder builder)
        {
            builder.RegisterModule<ReSpinPopupsCommonModule>();
            // The start popup uses the Regular closing structure and the end popup uses
            // CollapsingWin; the end data provider registered next belongs with CollapsingWin.
            builder.RegisterModule(new SingleStructureReSpinsStartPopupModule(PopupClosingStructureType.Regular));
            builder.RegisterModule(new SingleStructureReSpinsEndPopupModule(PopupClosingStructureType.CollapsingWin));

            builder.RegisterType<CollapsingWinEndReSpinsPopupDataProvider>()
                .As<IEndReSpinsPopupDataProvider>()
                .InstancePerLifetimeScope();

            // No lifetime is set, so Autofac's default gives a new instance on each resolve;
            // ExternallyOwned keeps the container from disposing it when the scope ends.
            builder.RegisterType<Slot339SingleStructureSuperReSpinsStartPopupAutoCloseController>()
                .ExternallyOwned();

            // RegisterDecorator wraps every IReSpinsStartPopupController the container resolves
            // with the auto-close decorator.
            builder.RegisterDecorator<Slot339SingleStructureSuperReSpinsStartAutoCloseControllerDecorator, IReSpinsStartPopupController>();

            builder.RegisterType<Slot339ReSpinsInfoPopupController>()
                .ExternallyOwned();

            // Likewise wraps every IReSpinsEndPopupController with the decorator tied to the info
            // popup.
            builder.RegisterDecorator<Slot339ShowInfoPopupEndReSpinsPopupControllerDecorator, IReSpinsEndPopupController>();
        }

        /// <summary>
        /// Worker name keys; each string must equal the name used where the worker is registered or
        /// resolved.
        /// </summary>
        private class Workers
        {
            public const string StopToBeginReSpins = "StopToBeginReSpins";
            public const string RespinStartSpin = "RespinStartSpin";
            public const string StickIcons = "StickIcons";
            public const string ReSpinStopSpin = "ReSpinStopSpin";
            public const string EndOfReSpinsAnimation = "EndOfReSpinsAnimation";
            public const string EndOfReSpins = "EndOfReSpins";
        }

        /// <summary>
        /// Names of the composite workers and recovery worker used by the transition and state
        /// controllers.
        /// </summary>
        private class CompositeWorkers
        {
            public const string ReSpinsStart = "ReSpinsStart";
            public const string ReSpinsRecovery = "ReSpinsRecovery";
            public const string ReSpinsEnd = "ReSpinsEnd";
            public const string StopSpinReSpin = "StopSpinReSpin";
        }

        /// <summary>
        /// Keys for the two action providers, shared by the provider registrations and the
        /// run-action workers.
        /// </summary>
        private class ActionProviders
        {
            public const string ReSpinStart = "ReSpinStart";
            public const string ReSpinStop = "ReSpinStop";
        }

        /// <summary>
        /// These strings equal the literal names used for the sticky icon processor registrations
        /// and the composite above.
        /// </summary>
        private class IconsProcessors
        {
            public const string GoldBag = "GoldBag";
            public const string SilverBag = "SilverBag";
            public const string GoldBagWithPlusSpin = "GoldBagWithPlusSpin";
            public const string SilverBagWithPlusSpin = "SilverBagWithPlusSpin";
        }
    }
}
