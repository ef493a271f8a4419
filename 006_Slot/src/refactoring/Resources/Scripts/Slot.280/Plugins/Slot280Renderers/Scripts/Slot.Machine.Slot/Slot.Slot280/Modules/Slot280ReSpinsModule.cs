/*
 * Wires the Slot280 respins feature into an Autofac container: Load pulls in the shared respins
 * and jackpot popup modules, then registers the common respin services, the state-machine workers,
 * one controller set per slot mode, the sticky renderers and the jackpot parts. Workers and
 * end-popup controllers are joined by string names declared in the nested constant classes, so a
 * name used at registration must match the name used at resolution. Several components are
 * registered more than once under the same service or name. Autofac returns the last registration
 * for a single resolve and every registration for a collection, so the order of the Register calls
 * in Load is significant.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Popups.Jackpot.Modules;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using TelmeRia.Shared.Popups.ReSpins.Modules.Infra;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SplitedPopups;
using TelmeRia.Shared.Popups.ReSpins.Controllers.SplitedPopups;
using TelmeRia.Shared.Slot.RespinsSlot.Info;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Slot.Components.CommonInterfaces;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Slot.Components.LockItLink.Config;
using TelmeRia.Slot.Components.LockItLink.Rect;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot252.Transitions;
using TelmeRia.Slot.Slot.Slot280.Config.Respin;
using TelmeRia.Slot.Slot.Slot280.ReSpins;
using TelmeRia.Slot.Slot.Slot280.ReSpins.Controller;
using TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Sticky;
using TelmeRia.Slot.Slot.Slot280.Slots.AllMine.InGameBonus;
using TelmeRia.Slot.Slot.Slot280.Slots.AllMine.LockItLink;
using TelmeRia.Slot.Slot.Slot280.Slots.AllMine.ReSpins;
using TelmeRia.Slot.Slot.Slot280.Slots.AllMine.ReSpins.Panels;
using TelmeRia.Slot.Slot.Slot280.Slots.AllMine.StickyIcons;
using TelmeRia.Slot.Slot.Slot280.Slots.PearlsFromTheDeep.ReSpins;
using TelmeRia.Slot.Slot.Slot280.Slots.PearlsFromTheDeep.ReSpins.FiveIconsRespin;
using TelmeRia.Slot.Slot.Slot280.Slots.PearlsFromTheDeep.ReSpins.Panels;
using TelmeRia.Slot.Slot.Slot280.Slots.VegasFireworks.ReSpins;
using TelmeRia.Slot.Slot.Slot280.Slots.VegasFireworks.ReSpins.Panels;
using TelmeRia.Slot.Slot.Slot280.Slots.VegasFireworks.StickyIcons;
using TelmeRia.Slot.Slot.Slot280.Slots.WildHowl.ReSpins;
using TelmeRia.Slot.Slot.Slot280.Slots.WildHowl.ReSpins.Panels;
using TelmeRia.Slot.Slot.Slot280.Slots.WildHowl.StickyIcons.Frame;
using TelmeRia.Slot.Slot.Slot280.Slots.WildHowl.StickyIcons.Sticky;
using TelmeRia.Slot.Slot.Slot280.StateMachine.Workers.ReSpins;
using TelmeRia.Slot.Slot.Slot253.Jackpot;
using TelmeRia.Slot.Slot.Slot190.InGameBonus;
using TelmeRia.Slot.Slot.Slot269.Respin;
using TelmeRia.Slot.Slot.Slot269.Sticky;
using Slots.Common.Utils;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Components.LockItLink;
using TelmeRia.Slot.Components.ReelsEffects;
using TelmeRia.Slot.RespinsSlot;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot190;
using TelmeRia.Slot.Slot.Slot253.Respin;
using TelmeRia.Slot.Slot.Slot280.Jackpot;
using TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Frame;
using System.Collections.Generic;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot280.Modules
{
    /**
     * Responsibility:  Host respins module.
     *                  Load base module.
     *                  Register specific stuff for each slot.
     *
     * Use cases:       register different types of mode for slot:
     *                      1. AllMine
     *                      2. PearlsFromTheDeep
     *                      3. WildHowl
     *                      4. VegasFireworks
     */
    public class Slot280ReSpinsModule : Module
    {
        /// <summary>
        /// Names that pair each worker registration with the transition controllers that receive
        /// it; a transition controller resolves its worker by one of these names, so renaming one
        /// side alone makes resolution fail.
        /// </summary>
        private class Workers
        {
            public const string SlotStop = "SlotStop";
            public const string BeginReSpins = "BeginReSpins";
            public const string EndReSpins = "EndReSpins";
            public const string EndReSpinsAllMine = "EndReSpinsAllMine";
            public const string RespinPreProcess = "RespinPreProcess";
            public const string RespinProcess = "RespinProcess";
            public const string RespinsRecovery = "RespinsRecovery";
            public const string RespinsRetrigger = "RespinsRetrigger";
        }

        /// <summary>
        /// Names under which the respin counter panels are registered. Slot1 is used by the WH
        /// panel, and Slot2 is shared by the PFTD controller and the five-icons controller.
        /// </summary>
        private class RespinPanel
        {
            public const string Slot1 = "Slot1";
            public const string Slot2 = "Slot2";
        }

        /// <summary>
        /// Names that keep two chains of end-of-respins popup data provider and end-popup
        /// controller apart. AM routes to its own data provider; every other mode uses Default.
        /// </summary>
        private static class ReSpinPopupsDeclaration
        {
            public const string Default = "Default";
            public const string AM = "AM";
        }

        /// <summary>
        /// Matched against a constructor parameter name of Slot280InGameBonusProcessor, not its
        /// type; renaming that parameter stops the match and leaves Autofac to resolve the
        /// parameter by type instead.
        /// </summary>
        private const string EffectsOverlayName = "effectsOverlay";
        /// <summary>
        /// Also a constructor parameter name of Slot280InGameBonusProcessor, which receives the
        /// AllMine after-bonus-win wait from the respin config.
        /// </summary>
        private const string AfterWinWaitDurationName = "afterWinWaitDuration";
        
        /// <summary>
        /// Registration order matters: RegisterVegasFireworksStuff runs after the WH, PFTD and AM
        /// methods, so its ISlot280ReSpinsSlotController and Default popup registrations are the
        /// last ones added and win any single resolve.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<ReSpinPopupsCommonModule>();
            builder.RegisterModule<SplitedPopupsReSpinsStartPopupModule>();
            builder.RegisterModule<SplitedPopupsReSpinsEndPopupModule>();

            builder.RegisterModule<ReSpinsInfoPopupModule>();

            // The four named popup modules each get the default value of
            // PopupClosingStructureType, so all four jackpot levels share one closing structure.
            builder.RegisterModule<JackpotPopupCommonModule>();
            builder.RegisterModule(new JackpotPopupModule("mini", default(Shared.Popups.PopupClosingStructureType)));
            builder.RegisterModule(new JackpotPopupModule("minor", default(Shared.Popups.PopupClosingStructureType)));
            builder.RegisterModule(new JackpotPopupModule("major", default(Shared.Popups.PopupClosingStructureType)));
            builder.RegisterModule(new JackpotPopupModule("mega", default(Shared.Popups.PopupClosingStructureType)));

            // The action provider's IReelSoundModel parameter is taken from the registration keyed
            // "RegularSounds", not from an unkeyed IReelSoundModel; if no component has that key,
            // resolving the provider throws.
            builder.RegisterType<Slot280ReSpinsActionProvider>().WithParameter(ResolvedParameter.ForKeyed<TelmeRia.Core.Sounds.IReelSoundModel>("RegularSounds")).InstancePerLifetimeScope();
            // The provider is what ISlot280ReSpinsController resolves to by default, which is what
            // the plain EndReSpins worker receives.
            builder.RegisterType<Slot280ReSpinsControllerProvider>().As<ISlot280ReSpinsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280ViewReelsExtractor>().InstancePerLifetimeScope();

            // With no lifetime given this is per dependency: every resolve creates a new
            // ActionLauncher, and the container does not dispose it.
            builder.RegisterType<ActionLauncher>().ExternallyOwned();

            // Workers are registered before the mode-specific parts; Autofac resolves lazily, so
            // this order does not affect which dependencies a worker receives.
            RegisterWorkers(builder);

            RegisterWildHowlStuff(builder);
            RegisterPearlsFromTheDeepStuff(builder);
            RegisterAllMineStuff(builder);
            RegisterVegasFireworksStuff(builder);
            RegisterStickyRenderers(builder);
            RegisterJackpots(builder);
        }

        #region New slots

        private void RegisterWildHowlStuff(ContainerBuilder builder)
        {
            // The lambda reads RespinCounterUpdateDelay from the config when the panel is first
            // built in a scope, so the delay is fixed for that scope's lifetime. Named Slot1 so
            // that only the WH controller below receives it.
            builder.Register(c => new Slot280WHRespinCounterPanelComponent(
                new Slot280WHRespinCounterNameConvention(),
                c.Resolve<ISlot280RespinConfig>().RespinCounterUpdateDelay)
            ).AsSelf()
            .Named<ISlot137RespinCounterPanel>(RespinPanel.Slot1).InstancePerLifetimeScope();

            // The same Default provider and end-controller pair is registered again by the PFTD
            // and VF methods with identical type and parameters, so whichever registration wins a
            // named resolve behaves the same.
            builder.RegisterType<DefaultEndReSpinsPopupDataProvider>()
                .Named<IEndReSpinsPopupDataProvider>(ReSpinPopupsDeclaration.Default)
                .InstancePerLifetimeScope();

            // The end-popup controller takes the data provider registered under the Default name;
            // the AM chain uses the same controller type with the AM provider.
            builder.RegisterType<SplitedPopupsReSpinsEndController>().WithParameter(ResolvedParameter.ForNamed<IEndReSpinsPopupDataProvider>(ReSpinPopupsDeclaration.Default))
                .Named<IReSpinsEndPopupController>(ReSpinPopupsDeclaration.Default)
                .InstancePerLifetimeScope();

            // Respin
            builder.RegisterType<Slot280WHReSpinsController>().WithParameter(ResolvedParameter.ForNamed<IReSpinsEndPopupController>(ReSpinPopupsDeclaration.Default))
                .WithParameter(ResolvedParameter.ForNamed<ISlot137RespinCounterPanel>(RespinPanel.Slot1))
                .As<ISlot280ReSpinsSlotController>().InstancePerLifetimeScope();
        }

        private void RegisterPearlsFromTheDeepStuff(ContainerBuilder builder)
        {
            // Same shape as the WH panel but built with the PFTD name convention and registered as
            // Slot2.
            builder.Register(c => new Slot280PFTDRespinCounterPanelComponent(new Slot280PFTDRespinCounterNameConvention(),
                c.Resolve<ISlot280RespinConfig>().RespinCounterUpdateDelay)
            ).AsSelf()
            .Named<ISlot137RespinCounterPanel>(RespinPanel.Slot2).InstancePerLifetimeScope();

            builder.RegisterType<DefaultEndReSpinsPopupDataProvider>()
                .Named<IEndReSpinsPopupDataProvider>(ReSpinPopupsDeclaration.Default)
                .InstancePerLifetimeScope();

            builder.RegisterType<SplitedPopupsReSpinsEndController>().WithParameter(ResolvedParameter.ForNamed<IEndReSpinsPopupDataProvider>(ReSpinPopupsDeclaration.Default))
                .Named<IReSpinsEndPopupController>(ReSpinPopupsDeclaration.Default)
                .InstancePerLifetimeScope();

            // Exposed both as its own type and as the slot-controller interface, so callers asking
            // for the concrete type and a collection of ISlot280ReSpinsSlotController get the same
            // instance within a scope.
            builder.RegisterType<Slot280PFTDReSpinsController>().WithParameter(ResolvedParameter.ForNamed<IReSpinsEndPopupController>(ReSpinPopupsDeclaration.Default))
                .WithParameter(ResolvedParameter.ForNamed<ISlot137RespinCounterPanel>(RespinPanel.Slot2)).AsSelf()
                .As<ISlot280ReSpinsSlotController>().InstancePerLifetimeScope();

            #region 5 reels

            builder.RegisterType<DefaultEndReSpinsPopupDataProvider>()
                .Named<IEndReSpinsPopupDataProvider>(ReSpinPopupsDeclaration.Default)
                .InstancePerLifetimeScope();

            builder.RegisterType<SplitedPopupsReSpinsEndController>().WithParameter(ResolvedParameter.ForNamed<IEndReSpinsPopupDataProvider>(ReSpinPopupsDeclaration.Default))
                .Named<IReSpinsEndPopupController>(ReSpinPopupsDeclaration.Default)
                .InstancePerLifetimeScope();

            // Registered only under its own type, so it is never returned for
            // ISlot280ReSpinsSlotController; it shares the Slot2 counter panel with the PFTD
            // controller.
            builder.RegisterType<Slot280PFTD5IconsReSpinsController>().WithParameter(ResolvedParameter.ForNamed<IReSpinsEndPopupController>(ReSpinPopupsDeclaration.Default))
                .WithParameter(ResolvedParameter.ForNamed<ISlot137RespinCounterPanel>(RespinPanel.Slot2)).InstancePerLifetimeScope();
            // In the five-icons setup, this conditional type is the one exposed through the
            // slot-controller interface.
            builder.RegisterType<Slot280PFTD5IconsReSpinsConditionalController>().As<ISlot280ReSpinsSlotController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280PFTDIconsDimmer>().InstancePerLifetimeScope();

            #endregion
        }

        private void RegisterAllMineStuff(ContainerBuilder builder)
        {
            // RectLockItLinkStateController is the default for
            // IStateController<RectLockItLinkStackItem>; the LockItLink component below is handed
            // the decorator instead.
            builder.RegisterType<RectLockItLinkStateController>().As<IStateController<RectLockItLinkStackItem>>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280RectStackItemAnimationControllerFactory>().As<IRectStackItemAnimationControllerFactory>().InstancePerLifetimeScope();
            // Supplies the equality rule for RectLockItLinkStackItem to any consumer that asks for
            // the comparer interface.
            builder.RegisterType<RectLockItLinkStackItemComparer>().As<IEqualityComparer<RectLockItLinkStackItem>>().InstancePerLifetimeScope();

            // Replaces the base RectBoundleResourceManager type for consumers that depend on that
            // class directly.
            builder.RegisterType<Slot280RectBoundleResourceManager>().As<RectBoundleResourceManager>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280ShakeReelEffect>().As<IReelsEffect>().InstancePerLifetimeScope();

            builder.RegisterType<Slot190InGameBonusController>().As<InGameBonusControllerBase<Slot190BonusResult>>()
                .InstancePerLifetimeScope();

            // Unlike the WH and PFTD panels, this one receives no update delay. One instance per
            // scope serves both its own type and IRespinCounterPanel.
            builder.Register(c => new Slot190RespinCounterPanelComponent(new Slot280AMRespinCounterNameConvention()))
                .AsSelf().As<IRespinCounterPanel>().InstancePerLifetimeScope();

            // The predicate matches on type, so every int parameter of the constructor receives
            // AllMineBonusGameId from the config.
            builder.RegisterType<Slot280StartBonusComponent>()
                .WithParameter((p, c) => p.ParameterType == typeof(int), (p, c) => c.Resolve<ISlot280RespinConfig>().AllMineBonusGameId)
                .As<StartBonusComponent>().InstancePerLifetimeScope();

            // One component exposed as two interfaces plus itself, so within a scope the minigame
            // data provider, the bonus animator and the concrete type are the same object.
            builder.RegisterType<Slot190AnimationStateControllerDecoratorComponent>()
                .As<IMinigameDataProvider<IRectStackItemAnimationController>, IBonusLockItLinkAnimator<Monosyne.Size>>()
                .AsSelf()
                .InstancePerLifetimeScope();

            // Two overrides: the state-controller parameter gets the decorator rather than
            // RectLockItLinkStateController, and every int parameter gets AllMineReelCount.
            // Exposed as activator and as itself, sharing one instance per scope.
            builder.RegisterType<Slot280LockItLinkComponent>()
                .WithParameter((p, c) => p.ParameterType == typeof(IStateController<RectLockItLinkStackItem>), (p, c) => c.Resolve<Slot190AnimationStateControllerDecoratorComponent>())
                .WithParameter((p, c) => p.ParameterType == typeof(int), (p, c) => c.Resolve<ISlot280RespinConfig>().AllMineReelCount)
                .As<ISlot280LockItLinkActivator>()
                .AsSelf()
                .InstancePerLifetimeScope();

            // Reads the same AllMineReelCount, so the converter and the LockItLink component work
            // with one reel count.
            builder.RegisterType<RectLockItLinkItemConverter>()
                .WithParameter((p, c) => p.ParameterType == typeof(int), (p, c) => c.Resolve<ISlot280RespinConfig>().AllMineReelCount)
                .As<IStackItemConverter<RectLockItLinkStackItem>>().InstancePerLifetimeScope();

            // The fake reel list comes straight from the LockItLink config's
            // RespinBonusGameFakeReels; the selector adds no list of its own.
            builder.RegisterType<Slot190FakeReelSelector>()
                .WithParameter((p, c) => p.ParameterType == typeof(IList<RectFakeReelItem>), (p, c) => c.Resolve<IRectLockItLinkConfig>().RespinBonusGameFakeReels)
                .InstancePerLifetimeScope();

            // The two durations are matched by parameter name through the constants above.
            // ExternallyOwned with the default per-dependency lifetime means each resolve builds a
            // new processor, and disposing it is up to the holder.
            builder.RegisterType<Slot280InGameBonusProcessor>()
                .WithParameter((p, c) => p.Name == EffectsOverlayName, (p, c) => c.Resolve<IRectLockItLinkConfig>().WinBonusEffectOverlayDuration)
                .WithParameter((p, c) => p.Name == AfterWinWaitDurationName, (p, c) => c.Resolve<ISlot280RespinConfig>().AllMineAfterBonusWinWaitDuration)
                .As<IInGameBonusProcessor<IRectStackItemAnimationController, Slot190BonusResult>>()
                .ExternallyOwned();

            // The factory is registered per scope alongside the per-dependency processor, so each
            // call that resolves a processor gets a fresh one.
            builder.RegisterType<Slot280InGameBonusProcessorFactory>()
                .As<IInGameProcessorFactory<IRectStackItemAnimationController, Slot190BonusResult>>()
                .InstancePerLifetimeScope();

            // Respin
            builder.RegisterType<Slot280AMReSpinsEndPopupDataProvider>()
                .Named<IEndReSpinsPopupDataProvider>(ReSpinPopupsDeclaration.AM)
                .InstancePerLifetimeScope();

            builder.RegisterType<SplitedPopupsReSpinsEndController>().WithParameter(ResolvedParameter.ForNamed<IEndReSpinsPopupDataProvider>(ReSpinPopupsDeclaration.AM))
                .Named<IReSpinsEndPopupController>(ReSpinPopupsDeclaration.AM)
                .InstancePerLifetimeScope();

            // Exposed as itself as well, because the EndReSpinsAllMine worker resolves this
            // concrete type directly.
            builder.RegisterType<Slot280AMReSpinsController>().WithParameter(ResolvedParameter.ForNamed<IReSpinsEndPopupController>(ReSpinPopupsDeclaration.AM))
                .As<ISlot280ReSpinsSlotController>()
                .AsSelf()
                .InstancePerLifetimeScope();
        }

        #endregion

        private void RegisterVegasFireworksStuff(ContainerBuilder builder)
        {
            // VF runs last, so this Default pair is the final registration of that name and is the
            // one a named resolve returns.
            builder.RegisterType<DefaultEndReSpinsPopupDataProvider>()
                .Named<IEndReSpinsPopupDataProvider>(ReSpinPopupsDeclaration.Default)
                .InstancePerLifetimeScope();

            builder.RegisterType<SplitedPopupsReSpinsEndController>().WithParameter(ResolvedParameter.ForNamed<IEndReSpinsPopupDataProvider>(ReSpinPopupsDeclaration.Default))
                .Named<IReSpinsEndPopupController>(ReSpinPopupsDeclaration.Default)
                .InstancePerLifetimeScope();

            // VF is the last slot controller registered, so a single resolve of
            // ISlot280ReSpinsSlotController returns this one; a collection returns all five in
            // registration order.
            builder.RegisterType<Slot280VFReSpinsController>().WithParameter(ResolvedParameter.ForNamed<IReSpinsEndPopupController>(ReSpinPopupsDeclaration.Default))
                .As<ISlot280ReSpinsSlotController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot280VFRespinPanelController>().As<IRespinPanelController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280VFStickyIconsController>().As<ISlot280VFStickyIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280VFStickyIconsControl>().As<ISlot280VFStickyControl>().InstancePerLifetimeScope();
            builder.RegisterType<FireworkPositionsCalculator>().As<IFireworkPositionsCalculator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280VFRespinLightsController>().As<IRespinLightsController>().InstancePerLifetimeScope();
            // The Slot269 lights controller is registered beside the VF lights controller, so both
            // light interfaces can be resolved within one scope.
            builder.RegisterType<Slot269RespinLightsController>()
                .As<ISlot269RespinLightsController>()
                .InstancePerLifetimeScope();
            // Registered under their own types only; consumers must ask for these concrete
            // classes.
            builder.RegisterType<Slot280VFChipsInfoProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280VFFireworksController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280VFChipsActionProvider>().InstancePerLifetimeScope();
        }

        #region Workers

        private void RegisterWorkers(ContainerBuilder builder)
        {
            // Each worker is registered once under a name, and each transition controller below
            // picks it up through ResolvedParameter.ForNamed. Per-scope lifetime means one worker
            // instance serves every transition it is wired to.
            builder.RegisterType<Slot280SlotStopWorker>()
                .Named<IWorker>(Workers.SlotStop).InstancePerLifetimeScope();

            // Every WorkerTransitionController registration adds one more ITransitionController;
            // resolving IEnumerable<ITransitionController> yields all of them in registration
            // order. The TransitionIndex pairs a transition type with its from and to state names,
            // here MakeRequest to Stop.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.SlotStop))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopBeginRespins<TelmeRia.Core.ReelNetAPI.SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            // Runs on the BeginRespins to Respins transition.
            builder.RegisterType<Slot280BeginReSpinsWorker>()
                .Named<IWorker>(Workers.BeginReSpins).InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.BeginReSpins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<BeginRespinsToRespins<TelmeRia.Core.ReelNetAPI.SpinResponse>>("BeginRespins", "Respins")))
                .InstancePerLifetimeScope();

            // The plain end worker receives ISlot280ReSpinsController by normal resolution, which
            // gives the controller provider registered in Load.
            builder.RegisterType<Slot280EndReSpinsWorker>()
                .Named<IWorker>(Workers.EndReSpins).InstancePerLifetimeScope();

            // Same worker type under a second name. The predicate overrides its
            // ISlot280ReSpinsController parameter with Slot280AMReSpinsController, which works
            // only because that controller is also registered as itself.
            builder.RegisterType<Slot280EndReSpinsWorker>()
                .Named<IWorker>(Workers.EndReSpinsAllMine).WithParameter(
                    (p, c) => p.ParameterType == typeof(ISlot280ReSpinsController),
                    (p, c) => c.Resolve<Slot280AMReSpinsController>())
                .InstancePerLifetimeScope();
            
            // The Stop to EndOfRespins path uses the plain end worker.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndReSpins))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToEndRespins<TelmeRia.Core.ReelNetAPI.SpinResponse>>("Stop", "EndOfRespins")))
                .InstancePerLifetimeScope();

            // Bonus to EndOfRespins and BonusRecovery to EndOfRespins use the AM end worker,
            // through the conditional response transition type.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndReSpinsAllMine))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<ConditionalResponseTransition<TelmeRia.Core.ReelNetAPI.SpinResponse>>("Bonus", "EndOfRespins")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.EndReSpinsAllMine))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<ConditionalResponseTransition<TelmeRia.Core.ReelNetAPI.SpinResponse>>("BonusRecovery", "EndOfRespins")))
                .InstancePerLifetimeScope();

            // Runs on Respins to MakeRequest, before each respin request.
            builder.RegisterType<Slot280RespinPreProcessWorker>()
                .Named<IWorker>(Workers.RespinPreProcess).InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinPreProcess))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<RespinsToMakeRequest>("Respins", "MakeRequest")))
                .InstancePerLifetimeScope();

            // This worker is attached to two transitions below. Both use the MakeRequest and Stop
            // state names and differ only in transition type, stop-respins versus end-respins.
            builder.RegisterType<Slot280RespinProcessWorker>()
                .Named<IWorker>(Workers.RespinProcess).InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinProcess))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRespins<TelmeRia.Core.ReelNetAPI.SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinProcess))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToEndRespins<TelmeRia.Core.ReelNetAPI.SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            // The recovery worker is used when the game starts from InitGame into either
            // RespinsRecovery or BonusRecovery. Both paths use a different transition controller
            // type from the rest.
            builder.RegisterType<Slot280RespinsRecoveryWorker>()
                .Named<IWorker>(Workers.RespinsRecovery).InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionFixTokenWorkaroundController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinsRecovery))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Slot252InitToRespinsRecoveryTransition<TelmeRia.Core.ReelNetAPI.SpinResponse>>("InitGame", "RespinsRecovery")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionFixTokenWorkaroundController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinsRecovery))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<TelmeRia.Core.BaseGame.GameStateMachine.Transitions.InitToBonusRecovery<TelmeRia.Core.ReelNetAPI.SpinResponse>>("InitGame", "BonusRecovery")))
                .InstancePerLifetimeScope();

            // The retrigger worker runs on Stop back to Respins, through the Slot252 retrigger
            // transition type.
            builder.RegisterType<Slot280RespinsRetriggerWorker>()
                .Named<IWorker>(Workers.RespinsRetrigger).InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.RespinsRetrigger))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<Slot252StopToRespinsRetriggerTransition<TelmeRia.Core.ReelNetAPI.SpinResponse>>("Stop", "Respins")))
                .InstancePerLifetimeScope();
        }

        #endregion

        private void RegisterStickyRenderers(ContainerBuilder builder)
        {
            // Renderer components and controllers are shared per scope. The sticky controller
            // serves two interfaces with one instance.
            builder.RegisterType<Slot280StickyIconRendererComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280StickyIconRendererController>()
                .As<ISlot280ModeStickyIconRendererController, ISlot280StickyIconRendererController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot280IconFrameRendererComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot280IconFrameRendererController>().As<ISlot280IconFrameRendererController>().InstancePerLifetimeScope();

            // The per-mode renderers are ExternallyOwned with per-dependency lifetime: each
            // resolve builds a new renderer, and the container does not dispose it.
            builder.RegisterType<Slot280WHIconFrameRenderer>().ExternallyOwned();
            builder.RegisterType<Slot280WHStickyIconRenderer>().ExternallyOwned();

            builder.RegisterType<Slot280AMStickyIconRenderer>().ExternallyOwned();
        }

        private void RegisterJackpots(ContainerBuilder builder)
        {
            // The controller is registered only under its own type, so consumers must request it
            // by that class.
            builder.RegisterType<Slot280JackpotController>().InstancePerLifetimeScope();
            // Closes the generic JackpotPanel over Slot253JackpotPanelItem; consumers must ask for
            // IJackpotPanel with exactly that item type.
            builder.RegisterType<JackpotPanel<Slot253JackpotPanelItem>>().As<IJackpotPanel<Slot253JackpotPanelItem>>().InstancePerLifetimeScope();
            // Exposed as IJackpotDataProvider and as itself, so both kinds of request get the same
            // instance within a scope.
            builder.RegisterType<Slot280JackpotDataProviderComponent>().As<IJackpotDataProvider>().AsSelf().InstancePerLifetimeScope();
        }
    }
}
