/*
 * Wires the free-spins feature of this slot into an Autofac container. It registers the shared
 * free-spin popup modules, the popup controllers, the frame, wind mill, win-frame and fake-reel
 * services, and a set of workers. Most services are registered per lifetime scope, so every worker
 * chain resolved from one scope shares the same worker, holder and controller instances. The
 * workers are assembled into named composite chains: a trigger chain picks among four feature
 * branches by condition constants, and an end chain runs the end-of-free-spins steps; both resolve
 * other named chains and typed workers at resolve time. Scene holders are registered by name and
 * reach the frame, wind mill and fake reel services through named parameters.
 */
using TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups.End;
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Conditions;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Controllers.Common;
using TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.ReTrigger;
using TelmeRia.Shared.Popups.FreeSpins.Worker;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot369.Features;
using TelmeRia.Slot.Slot.Slot369.Features.Bonus.FakeReel;
using TelmeRia.Slot.Slot.Slot369.Features.Bonus.Respin.Icons;
using TelmeRia.Slot.Slot.Slot369.Features.BarnBonus.Data;
using TelmeRia.Slot.Slot.Slot369.Features.BarnBonus.Popup;
using TelmeRia.Slot.Slot.Slot369.Features.BarnBonus.Respin;
using TelmeRia.Slot.Slot.Slot369.FreeSpins;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Counter;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Controller;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Data;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Factory;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Processor;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Ui;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Upgrade;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Icons;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WindMill.Controller;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WindMill.Data;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WindMill.Icon;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Controller;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Data;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Handler.Level;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Ui;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Workers;
using TelmeRia.Slot.Slot.Slot369.StateMachine;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot369.Modules
{
    /// <summary>
    /// Autofac module whose Load runs when the module is registered on a ContainerBuilder, adding
    /// every registration below to that builder.
    /// </summary>
    public class Slot369FreeSpinsModule : Module
    {
        /// <summary>
        /// Only records registrations; nothing is built here. The lambda registrations run when
        /// their service is first resolved in a scope, so a chain may refer to named workers
        /// registered further down, such as the four trigger branches used by the trigger popup
        /// chain.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // The shared free-spin popup registrations and their state setup come in from common
            // modules before the game-specific registrations below.
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            builder.RegisterModule<FreeSpinPopupsCommonStatesSetupModule>();
            // The start, end-with-win and end-without-win popups each use the separate-popup
            // structure, with the ByClick closing type passed to each module's constructor.
            builder.RegisterModule(new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.ByClick));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.ByClick));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.ByClick));
            // ExternallyOwned keeps the container from disposing these controllers when their
            // scope ends. With no As clause, each is resolvable only as its own type.
            builder.RegisterType<Slot369BonusPopupController>()
                   .ExternallyOwned();

            builder.RegisterType<Slot369BonusPopupController>()
                   .ExternallyOwned();

            builder.RegisterType<Slot369BonusPopupController>()
                   .ExternallyOwned();
            builder.RegisterType<SeparatePopupsFreeSpinsStartAutoCloseWithButtonController>()
                   .ExternallyOwned();
            builder.RegisterType<SeparatePopupsFreeSpinsReTriggerAutoClosePopupController>()
                   .ExternallyOwned();
            // Consumers asking for IFreeSpinReTriggerPopupController receive the auto-close
            // re-trigger controller, one instance per lifetime scope.
            builder.RegisterType<SeparatePopupsFreeSpinsReTriggerAutoCloseController>()
                   .As<IFreeSpinReTriggerPopupController>()
                   .InstancePerLifetimeScope();
            // Registered as its own type so that the start popup decorator below can resolve it
            // directly as its inner controller.
            builder.RegisterType<FreeSpinsStartReTriggerPopupControllerDecorator>()
                   .InstancePerLifetimeScope();
            // Builds the start popup decorator by hand around the re-trigger decorator, the
            // open-popup manager and the condition provider, and exposes it as
            // ISlot369FreeSpinStartPopupController.
            builder.Register(c =>
                            {
                                return new Slot369FreeSpinsStartPopupControllerDecorator(
                                    c.Resolve<FreeSpinsStartReTriggerPopupControllerDecorator>(),
                                    c.Resolve<IMachineOpenPopupManager>(),
                                    c.Resolve<TelmeRia.Core.Conditions.IConditionProvider>()
                                );
                            })
                   .As<ISlot369FreeSpinStartPopupController>()
                   .InstancePerLifetimeScope();


            builder.RegisterType<Slot369FreeSpinsStartPopupControllerDecorator>()
                   .As<ISlot369FreeSpinStartPopupController>()
                   .InstancePerLifetimeScope();

            // The counter component and the total win animation component are one per scope. The
            // null SlotStateProvider passed to the animation component fills that constructor
            // parameter explicitly, instead of letting the container resolve one.
            builder.RegisterType<Slot369FreeSpinsCounterComponent>()
                   .InstancePerLifetimeScope();
            // its slot state is the game's, which it takes from the machine environment at Initialize (the game makes it at load)
            builder.RegisterType<Slot369FreeSpinsTotalWinAnimationComponent>()
                   .WithParameter(TypedParameter.From((TelmeRia.Slot.Common.Infra.SlotStateProvider)null))
                   .InstancePerLifetimeScope();
            // Consumers of ReelEngineComponentBase get ReelEngineComponent. The TypedParameter
            // supplies true to its bool constructor parameter.
            builder.RegisterType<ReelEngineComponent>()
                   .As<ReelEngineComponentBase>()
                   .WithParameter(TypedParameter.From(true))
                   .InstancePerLifetimeScope();

            // These workers are registered as their own types, one per scope, so the composite
            // chains further down that resolve the same type reuse a single instance. For example,
            // Slot369FrameUpdateWorker is shared by both frame update chains and the hefty hen
            // branch.
            builder.RegisterType<Slot369WinAmountToFooterWorker>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369FreeSpinsAmountToFooterWorker>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369FrameWinWorker>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369FrameWinResetWorker>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369WindMillTriggerFrameUpdateWorker>()
                   .InstancePerLifetimeScope();
            // The re-spin worker and the two fake reel workers are used only by the hefty hen
            // branch among the chains in this module.
            builder.RegisterType<Slot369ReSpinWorker>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot369ReSpinFakeReelsWorker>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369InitialFakeReelsWorker>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369FrameUpdateWorker>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369FrameRelativeUpdateWorker>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369UpdateBalanceWorker>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369FreeSpinsCounterUpdateWorker>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369CharacterWinFreeSpinsWorker>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369CharacterAnticipateFreeSpinsWorker>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369WheelStartWorker>()
                   .InstancePerLifetimeScope();


            // Resolved only by the end chain, where it runs between the balance update and the
            // frame win reset.
            builder.RegisterType<EndFreeSpinPopupWorker>()
                   .InstancePerLifetimeScope();


            // Frame update chain for running free spins. The frame update worker and the
            // free-spins amount footer worker are grouped in a CompositeParallelWorker, and the
            // relative frame update follows as the second step of the sequence.
            builder.Register(c =>
                            {
                                return new CompositeSequenceWorker(
                                    new IWorker[]
                                    {
                                        new CompositeParallelWorker(
                                            new IWorker[]
                                            {
                                                c.Resolve<Slot369FrameUpdateWorker>(),
                                                c.Resolve<Slot369FreeSpinsAmountToFooterWorker>()
                                            }
                                        ),
                                        c.Resolve<Slot369FrameRelativeUpdateWorker>(),
                                    }
                                );
                            })
                   .Named<IWorker>(Slot369Workers.UPDATE_FRAMES_FS)
                   .InstancePerLifetimeScope();


            // Same shape as UPDATE_FRAMES_FS, but the footer step is
            // Slot369WinAmountToFooterWorker. This variant is the one the end-of-free-spins chain
            // resolves.
            builder.Register(c =>
                            {
                                return new CompositeSequenceWorker(
                                    new IWorker[]
                                    {
                                        new CompositeParallelWorker(
                                            new IWorker[]
                                            {
                                                c.Resolve<Slot369FrameUpdateWorker>(),
                                                c.Resolve<Slot369WinAmountToFooterWorker>()
                                            }
                                        ),
                                        c.Resolve<Slot369FrameRelativeUpdateWorker>(),
                                    }
                                );
                            })
                   .Named<IWorker>(Slot369Workers.UPDATE_FRAMES_END_FS)
                   .InstancePerLifetimeScope();
            // End-of-free-spins chain, in order: footer to busy stop, end frame update, a
            // frame-pulse delay, character win and frame win, another delay, balance update, the
            // end popup, frame win reset, footer back to idle spin, then the wheel start. The two
            // footer steps are resolved by the names "Footer_UpdateState_ToBusyStop" and
            // "Footer_UpdateState_ToIdleSpin". Autofac throws when a requested name has no
            // registration, so resolving this chain fails if either name is absent from the
            // container.
            builder.Register(c =>
                            {
                                return new CompositeSequenceWorker(
                                    c.ResolveNamed<IWorker>("Footer_UpdateState_ToBusyStop"),
                                    c.ResolveNamed<IWorker>(Slot369Workers.UPDATE_FRAMES_END_FS),
                                    new DelayWorker(c.Resolve<IFramePulse>(), 1000),
                                    c.Resolve<Slot369CharacterWinFreeSpinsWorker>(),
                                    c.Resolve<Slot369FrameWinWorker>(),
                                    new DelayWorker(c.Resolve<IFramePulse>(), 1000),
                                    c.Resolve<Slot369UpdateBalanceWorker>(),
                                    c.Resolve<EndFreeSpinPopupWorker>(),
                                    c.Resolve<Slot369FrameWinResetWorker>(),
                                    c.ResolveNamed<IWorker>("Footer_UpdateState_ToIdleSpin"),
                                    c.Resolve<Slot369WheelStartWorker>()
                                );
                            })
                   .Named<IWorker>("Popup_EndFreeSpins_ShowPopup")
                   .InstancePerLifetimeScope();
            // Trigger chain with four SingleConditionalWorker branches, each pairing a named
            // trigger chain with a condition constant checked through the condition provider,
            // listed as wind mill, barn bonus, default free spins and hefty hen. The counter
            // update and the final delay are not wrapped in a condition, so they are part of every
            // trigger run whichever branch applies.
            builder.Register(c =>
                            {
                                return new CompositeSequenceWorker(
                                    new SingleConditionalWorker(
                                        c.ResolveNamed<IWorker>(Slot369Workers.TRIGGER_WIND_MILL_BONUS_FREE_SPINS),
                                        c.Resolve<TelmeRia.Core.Conditions.IConditionProvider>(),
                                        Slot369ConditionConstants.IS_WIND_MILL_FEATURE
                                    ),
                                    new SingleConditionalWorker(
                                        c.ResolveNamed<IWorker>(Slot369Workers.TRIGGER_BARN_BONUS_FREE_SPINS),
                                        c.Resolve<TelmeRia.Core.Conditions.IConditionProvider>(),
                                        Slot369ConditionConstants.IS_BARN_BONUS_FEATURE
                                    ),
                                    new SingleConditionalWorker(
                                        c.ResolveNamed<IWorker>(Slot369Workers.TRIGGER_DEFAULT_FREE_SPINS),
                                        c.Resolve<TelmeRia.Core.Conditions.IConditionProvider>(),
                                        Slot369ConditionConstants.IS_DEFAULT_FREE_SPINS
                                    ),
                                    new SingleConditionalWorker(
                                        c.ResolveNamed<IWorker>(Slot369Workers.TRIGGER_HEFTY_HEN_BONUS_FREE_SPINS),
                                        c.Resolve<TelmeRia.Core.Conditions.IConditionProvider>(),
                                        Slot369ConditionConstants.IS_HEFTY_HEN_FEATURE
                                    ),
                                    c.Resolve<Slot369FreeSpinsCounterUpdateWorker>(),
                                    new DelayWorker(c.Resolve<IFramePulse>(), 1000)
                                );
                            })
                   .Named<IWorker>("Popup_TriggerFreeSpins_ShowPopup")
                   .InstancePerLifetimeScope();
            // Default branch: frames update first, then a delay, and only then the trigger popup
            // worker. Here alone the popup worker is further gated by the
            // StartFreeSpinsPopupValidation condition; the other three branches resolve it without
            // a condition.
            builder.Register(c =>
                            {
                                return new CompositeSequenceWorker(
                                    c.ResolveNamed<IWorker>(Slot369Workers.UPDATE_FRAMES_FS),
                                    new DelayWorker(c.Resolve<IFramePulse>(), 1000),
                                    new SingleConditionalWorker(
                                        c.Resolve<Slot369TriggerFreeSpinPopupWorker>(),
                                        c.Resolve<TelmeRia.Core.Conditions.IConditionProvider>(),
                                        FreeSpinPopupConditions.StartFreeSpinsPopupValidation
                                    )
                                );
                            })
                   .Named<IWorker>(Slot369Workers.TRIGGER_DEFAULT_FREE_SPINS)
                   .InstancePerLifetimeScope();
            // Barn bonus branch: the popup worker comes first, then the free-spins frame update
            // chain grouped with the character anticipation worker in a CompositeParallelWorker.
            builder.Register(c =>
                            {
                                return new CompositeSequenceWorker(
                                    c.Resolve<Slot369TriggerFreeSpinPopupWorker>(),
                                    new CompositeParallelWorker(
                                        c.ResolveNamed<IWorker>(Slot369Workers.UPDATE_FRAMES_FS),
                                        c.Resolve<Slot369CharacterAnticipateFreeSpinsWorker>()
                                    )
                                );
                            })
                   .Named<IWorker>(Slot369Workers.TRIGGER_BARN_BONUS_FREE_SPINS)
                   .InstancePerLifetimeScope();
            // Wind mill branch: the popup worker is followed by the wind mill trigger frame update
            // instead of the generic frame update chain.
            builder.Register(c =>
                            {
                                return new CompositeSequenceWorker(
                                    c.Resolve<Slot369TriggerFreeSpinPopupWorker>(),
                                    c.Resolve<Slot369WindMillTriggerFrameUpdateWorker>()
                                );
                            })
                   .Named<IWorker>(Slot369Workers.TRIGGER_WIND_MILL_BONUS_FREE_SPINS)
                   .InstancePerLifetimeScope();
            // Hefty hen branch: the popup and re-spin workers are grouped in a
            // CompositeParallelWorker, then come the initial fake reels, the re-spin fake reels
            // and a plain frame update. It has no footer worker, unlike the named frame update
            // chains.
            builder.Register(c =>
                            {
                                return new CompositeSequenceWorker(
                                    new CompositeParallelWorker(
                                        c.Resolve<Slot369TriggerFreeSpinPopupWorker>(),
                                        c.Resolve<Slot369ReSpinWorker>()
                                    ),
                                    c.Resolve<Slot369InitialFakeReelsWorker>(),
                                    c.Resolve<Slot369ReSpinFakeReelsWorker>(),
                                    c.Resolve<Slot369FrameUpdateWorker>()
                                );
                            })
                   .Named<IWorker>(Slot369Workers.TRIGGER_HEFTY_HEN_BONUS_FREE_SPINS)
                   .InstancePerLifetimeScope();

            // Four scene holders of the same type, told apart by the string given to the
            // constructor and by a matching registration name. Because each uses Named without As,
            // an unnamed request for Slot290PositionedItemSceneHolder finds none of them.
            builder.RegisterType<Slot290PositionedItemSceneHolder>()
                   .WithParameter(TypedParameter.From("frames_holder_anim"))
                   .Named<Slot290PositionedItemSceneHolder>("frames_holder_anim")
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot290PositionedItemSceneHolder>()
                   .WithParameter(TypedParameter.From("frames_holder"))
                   .Named<Slot290PositionedItemSceneHolder>("frames_holder")
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot290PositionedItemSceneHolder>()
                   .WithParameter(TypedParameter.From("windmill_holder"))
                   .Named<Slot290PositionedItemSceneHolder>("windmill_holder")
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot290PositionedItemSceneHolder>()
                   .WithParameter(TypedParameter.From("fake_reel_holder"))
                   .Named<Slot290PositionedItemSceneHolder>("fake_reel_holder")
                   .InstancePerLifetimeScope();


            // Each holder service receives its scene holder through ResolvedParameter.ForNamed.
            // "frames_holder" is shared by the frame holder, the win frame holder and the relative
            // upgrade controller, so within one scope they get the same instance.
            builder.RegisterType<Slot369WindMillHolder>()
                   .WithParameter(ResolvedParameter.ForNamed<Slot290PositionedItemSceneHolder>("windmill_holder"))
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369FrameHolder>()
                   .WithParameter(ResolvedParameter.ForNamed<Slot290PositionedItemSceneHolder>("frames_holder"))
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369WinFrameHolder>()
                   .WithParameter(ResolvedParameter.ForNamed<Slot290PositionedItemSceneHolder>("frames_holder"))
                   .InstancePerLifetimeScope();

            // The animated win frame holder is the only consumer of "frames_holder_anim".
            builder.RegisterType<Slot369AnimWinFrameHolder>()
                   .WithParameter(ResolvedParameter.ForNamed<Slot290PositionedItemSceneHolder>("frames_holder_anim"))
                   .InstancePerLifetimeScope();

            // The factory and the three controllers below are exposed through their interfaces.
            // The providers, processors and other helpers are exposed as their own types, one per
            // scope.
            builder.RegisterType<Slot369FrameControlFactory>()
                   .As<ISlot369FrameControlFactory>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369FrameStateProvider>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot369WindMillTriggerStateProvider>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369FakeReelDataProvider>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369FrameItemProcessor>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369WindMillIconProcessor>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369FrameController>()
                   .As<ISlot369FrameController>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369WindMillController>()
                   .As<ISlot369WindMillController>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369FrameWinController>()
                   .As<ISlot369FrameWinController>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369FrameWinStateProvider>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369WinFrameControlProcessor>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369RelativeUpgradeController>()
                   .WithParameter(ResolvedParameter.ForNamed<Slot290PositionedItemSceneHolder>("frames_holder"))
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369HideIconsController>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369WinFramesSoundPlayer>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369WindMillMoveTargetProvider>()
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369ReSpinReelsIconsController>()
                   .InstancePerLifetimeScope();

            // InstancePerLifetimeScope still gives one fake reel controller per scope, while
            // ExternallyOwned leaves its disposal to its users rather than to the scope. It is the
            // only consumer of "fake_reel_holder".
            builder.RegisterType<Slot369FakeReelController>()
                   .WithParameter(ResolvedParameter.ForNamed<Slot290PositionedItemSceneHolder>("fake_reel_holder"))
                   .InstancePerLifetimeScope()
                   .ExternallyOwned();


            // Three registrations share ISlot369FrameLevelHandler. Resolving a single handler
            // yields the last one registered, while resolving
            // IEnumerable<ISlot369FrameLevelHandler> yields all three in registration order.
            builder.RegisterType<Slot369FrameFirstLevelHandler>()
                   .As<ISlot369FrameLevelHandler>()
                   .InstancePerLifetimeScope();
            // Both high-level handlers take the jackpot item controller and the anticipation
            // controller registered under the name "Slot369MegaJackpot". They differ only in the
            // int constructor argument: 2 here and 3 below.
            builder.RegisterType<Slot369FrameHighLevelHandler>()
                   .As<ISlot369FrameLevelHandler>()
                   .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemController>("Slot369MegaJackpot"))
                   .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>("Slot369MegaJackpot"))
                   .WithParameter(new TypedParameter(typeof(int), 2))
                   .InstancePerLifetimeScope();
            builder.RegisterType<Slot369FrameHighLevelHandler>()
                   .As<ISlot369FrameLevelHandler>()
                   .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemController>("Slot369MegaJackpot"))
                   .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>("Slot369MegaJackpot"))
                   .WithParameter(new TypedParameter(typeof(int), 3))
                   .InstancePerLifetimeScope();

            // Registered last, but the lambdas above only resolve it when a chain is built, so its
            // place in Load does not matter. Within a scope, one instance serves all four trigger
            // branches.
            builder.RegisterType<Slot369TriggerFreeSpinPopupWorker>()
                   .InstancePerLifetimeScope();
        }
    }
}
