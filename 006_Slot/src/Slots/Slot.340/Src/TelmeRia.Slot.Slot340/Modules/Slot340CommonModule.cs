/*
 * Wires the Slot 340 game into an Autofac container by registering its sounds, reel controllers,
 * cash icons, landing animators, reel engine, footer, stop and win-line action providers, wilds
 * and tooltips, nearly all as one instance per lifetime scope. Workers are registered under the
 * string names in the nested Workers class. Composite workers and WorkerTransitionController
 * entries then look them up by those names, which ties each game-state transition to the worker it
 * runs. Landing animators, transition controllers and win-line action providers are each
 * registered several times against one service, so consumers that take the whole set receive every
 * one.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.Footer.Worker;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot277.Icons;
using TelmeRia.Slot.Slot.Slot288.Animations.Worker;
using TelmeRia.Slot.Slot.Slot340.Animations;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins;
using TelmeRia.Slot.Slot.Slot340.CashIcons;
using TelmeRia.Slot.Slot.Slot340.Configs;
using TelmeRia.Slot.Slot.Slot340.Footer;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Config;
using TelmeRia.Slot.Slot.Slot340.Reels;
using TelmeRia.Slot.Slot.Slot340.Tooltips;
using TelmeRia.Slot.Slot.Slot340.Wilds;
using TelmeRia.Slot.Slot.Slot256.WinLines;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.DynamicCashIcons;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Config;
using MultiEngineDefaultReelEngineComponent = TelmeRia.Slot.MultiEngine.MultiEngineDefaultReelEngineComponent;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Slot.Slot340.Modules
{
    public class Slot340CommonModule : Module
    {
        /// <summary>
        /// Holds the registration names for the stop action providers, so the Named registrations
        /// use one shared spelling.
        /// </summary>
        private class ActionProvider
        {
            public const string RegularStopActionProvider = "RegularStopActionProvider";
            public const string FreeSpinsStopActionProvider = "FreeSpinsStopActionProvider";
            public const string FrenzyTriggerActionProvider = "FrenzyTriggerActionProvider";
        }

        /// <summary>
        /// The helpers only add registrations and build nothing, so their order does not affect
        /// what gets built. It does matter where one service has several registrations: Autofac
        /// returns the last one when a single instance is resolved, and all of them in order for an
        /// enumerable.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<CustomBackgroundComponent>().InstancePerLifetimeScope();
            
            RegisterSounds(builder);
            RegisterReelsTransitions(builder);
            RegisterCashIcons(builder);
            RegisterLandingAnimations(builder);
            RegisterReelEngine(builder);
            RegisterFooter(builder);
            RegisterStopActionProvider(builder);
            RegisterWinLines(builder);
            RegisterWilds(builder);
            RegisterTooltips(builder);
        }

        private void RegisterSounds(ContainerBuilder builder)
        {
            // A lambda is used because the constructor takes a fixed string argument as well as
            // two resolved services. The string is passed exactly as written.
            builder.Register(c =>
            {
                return new ConditionalWelcomeSoundComponent(c.Resolve<TelmeRia.Core.Conditions.IConditionProvider>(), c.Resolve<TelmeRia.Slot.Scene.ISlotSceneProvider>(), "welcom_sound");
            }).InstancePerLifetimeScope();
            
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();
        }
        
        private void RegisterReelsTransitions(ContainerBuilder builder)
        {
            // These reel-set classes come from other slot namespaces and are registered as
            // themselves. They resolve only by their concrete type.
            builder.RegisterType<Slot273IconsSwitcher>().InstancePerLifetimeScope();
            builder.RegisterType<Slot277ReelSetRangeRandomizer>().InstancePerLifetimeScope();
            builder.RegisterType<Slot340ViewReelsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot340TopTapesReplacer>().InstancePerLifetimeScope();
        }

        private void RegisterCashIcons(ContainerBuilder builder)
        {
            builder.RegisterType<Slot340DynamicCashIconsComponent>().InstancePerLifetimeScope();
            // One registration serves both ICashIconsController and the concrete type, so within a
            // scope both lookups yield the same controller instance.
            builder.RegisterType<DynamicCashIconsController>().As<ICashIconsController>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<DynamicCashIconProvider>().As<IDynamicCashIconProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot340DynamicCashIconConfig>().As<IDynamicCashIconConfig>().InstancePerLifetimeScope();
            builder.RegisterType<Slot340ChipsValueProvider>().As<ISlot340ChipsValueProvider>().InstancePerLifetimeScope();
        }
        
        private void RegisterLandingAnimations(ContainerBuilder builder)
        {
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            
            // Builds a single LandedIconComponent from every configured landing icon plus the
            // shared, cash and trigger icon ids. For example, config lists {5,7} and {7}, common
            // ids {10,11,12,13}, cash {20} and trigger {5} give 5,7,7,10,11,12,13,20,5, which
            // Distinct reduces to 5,7,10,11,12,13,20.
            builder.Register(c =>
            {
                var slotConfig = c.Resolve<Slot340LandingIconsConfig>();

                // LandingIcons is keyed by LandingIconType, and SelectMany flattens the id lists
                // of every key into one list.
                var iconsForLanding = slotConfig.LandingIcons.SelectMany(i => i.Value).ToList();

                iconsForLanding.AddRange(GetCommonLandingIcons(c));
                iconsForLanding.AddRange(GetCashIcons(c));
                iconsForLanding.AddRange(GetParametricLandingIcons(c));

                // Distinct keeps the first occurrence of each id, so the order follows the config
                // lists first and then the added groups.
                return new LandedIconComponent(iconsForLanding.Distinct().ToList(), "anim", new[] { "anticipation" });
            }).InstancePerLifetimeScope();
            // Two parametric animators are registered. They share the regular engine indexes but
            // differ in their count argument (3 against 2), in their anticipation setting, and in
            // their icons: the config's Scatter ids here, and only the frenzy trigger id in the
            // next one.
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(c.Resolve<Slot340SlotConfig>().RegularEngineIndexes, false, 3,
                c.Resolve<Slot340AnticipationConfig>().FreeSpinsScattersOnReel, 
                c.Resolve<Slot340LandingIconsConfig>().LandingIcons[LandingIconType.Scatter].ToArray()
            )).As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(c.Resolve<Slot340SlotConfig>().RegularEngineIndexes, false, 2,
                c.Resolve<Slot340AnticipationConfig>().FrenzyScattersOnReel, 
                new[] { c.Resolve<IFrenzyConfig>().TriggerIconId }
            )).As<ILandingAnimator>().InstancePerLifetimeScope();
            // The cash and common single-icon animators take their ids as arrays built at resolve
            // time. Unlike the LandedIconComponent list, these arrays are not passed through
            // Distinct.
            builder.Register(c => new BaseSingleLandingAnimationComponent<Slot340SingleSoundLandingAnimator>(false, GetCashIcons(c).ToArray()))
                .As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.Register(c => new BaseSingleLandingAnimationComponent<BaseLandingAnimator>(false, GetCommonLandingIcons(c).ToArray()))
                .As<ILandingAnimator>().InstancePerLifetimeScope();
        }

        private void RegisterReelEngine(ContainerBuilder builder)
        {
            // TypedParameter.From(true) fills the constructor parameter of type bool, and the type
            // is exposed only as ReelEngineComponentBase.
            builder.RegisterType<TelmeRia.Shared.Slot.MultiEngine.MultiEngineReelEngineComponent>().As<ReelEngineComponentBase>()
                .WithParameter(TypedParameter.From(true)).InstancePerLifetimeScope();
            
            // TypedParameter.From(0) fills the int constructor parameter of the default reel
            // engine component.
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().WithParameter(TypedParameter.From(0)).InstancePerLifetimeScope();

            // Anything that asks for DefaultIconModelComponent receives the multi-engine variant
            // in its place.
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<TelmeRia.Slot.EnvironmentComponents.DefaultIconModelComponent>().InstancePerLifetimeScope();
        }
        
        private void RegisterFooter(ContainerBuilder builder)
        {
            builder.RegisterType<TelmeRia.Slot.SlotCommon.TotalWinAnimationComponentNew>().InstancePerLifetimeScope();
            builder.RegisterType<FooterWithGameStateMachine<Slot340Footer>>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot340FooterBalanceController>().InstancePerLifetimeScope();
            // A single registration exposed under two interfaces and its own type, so all three
            // lookups share one instance per scope.
            builder.RegisterType<TelmeRia.Shared.Slot.Footer.WinAmount.FooterWinAmountController>().As<TelmeRia.Shared.Slot.Footer.WinAmount.IFooterWinAmountController>()
                .As<TelmeRia.Shared.Slot.Footer.WinAmount.IFooterWinAmountCalculatorController>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<Slot340FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
        }
        
        private void RegisterStopActionProvider(ContainerBuilder builder)
        {
            // Each stop provider is registered both by name and by SpinType key, and each receives
            // the named sound model that matches its spin type. These two have no lifetime call,
            // so Autofac's default creates a new instance on every resolve.
            builder.RegisterType<Slot340RegularStopActionProvider>().Named<ISlotActionProvider>(ActionProvider.RegularStopActionProvider)
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Core.Sounds.IReelSoundModel>("RegularSounds"))
                .Keyed<ISlotActionProvider>(SpinType.Base);
            builder.RegisterType<Slot340FreeSpinsStopActionProvider>().Named<ISlotActionProvider>(ActionProvider.FreeSpinsStopActionProvider)
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Core.Sounds.IReelSoundModel>("FreeSpinsSounds"))
                .Keyed<ISlotActionProvider>(SpinType.FreeSpins);
            
            // The same worker type is registered twice under different names. Each registration is
            // given the keyed action provider for its spin type, so the regular and free-spins
            // stop workers differ only in that provider.
            builder.RegisterType<Slot288SlotStopWorker>().Named<IWorker>(Workers.MakeRequestToStopRegularWorker).InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>(SpinType.Base));
            builder.RegisterType<Slot288SlotStopWorker>().Named<IWorker>(Workers.MakeRequestToStopFreeSpinsWorker).InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForKeyed<ISlotActionProvider>(SpinType.FreeSpins));
            
            // Each WorkerTransitionController links one worker to one transition, identified by
            // the transition type and its from and to state names. The regular-spin and scatter
            // stop transitions both use the regular stop worker, so within a scope they share one
            // instance.
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.MakeRequestToStopRegularWorker))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopRegularSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.MakeRequestToStopRegularWorker))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopScatter<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>()
                .As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.MakeRequestToStopFreeSpinsWorker))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<MakeRequestToStopFreeSpin<SpinResponse>>("MakeRequest", "Stop")))
                .InstancePerLifetimeScope();
        }

        private void RegisterWinLines(ContainerBuilder builder)
        {
            // Three win-line providers share this service. A consumer resolving the collection
            // gets all three, and a single resolve returns the scatter provider, because it is
            // registered last.
            builder.RegisterType<Slot340RegularWinLineActionProvider>().As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Core.Sounds.IReelSoundModel>("RegularSounds")).InstancePerLifetimeScope();
            builder.RegisterType<Slot340AutoSpinLineActionProvider>().As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForNamed<TelmeRia.Core.Sounds.IReelSoundModel>("FreeSpinsSounds")).InstancePerLifetimeScope();
            builder.RegisterType<Slot256ScatterWinLineActionProvider>().As<ISlotActionProvider<WinLineActionType>>()
                .WithParameter(ResolvedParameter.ForKeyed<TelmeRia.Core.Sounds.IReelSoundModel>("RegularSounds")).InstancePerLifetimeScope();
        }
        
        private void RegisterWilds(ContainerBuilder builder)
        {
            builder.RegisterType<Slot340WildsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot340WildsWorker>().Named<IWorker>(Workers.WildsAnimationWorker).InstancePerLifetimeScope();
            builder.RegisterType<Slot340ExtraWinWorker>().Named<IWorker>(Workers.ExtraWinAnimationWorker).InstancePerLifetimeScope();
            builder.RegisterType<FooterToBusySpinWorker>().InstancePerLifetimeScope();
            builder.RegisterType<Slot340WinLinesWorker>().Named<IWorker>(Workers.WinLinesAnimationWorker).InstancePerLifetimeScope();
            
            // The composite takes the wilds, extra-win and win-lines workers in that order. Those
            // workers are per-scope, so this composite and the free-spins composite below hold the
            // same worker instances.
            builder.Register(c => new CompositeSequenceWorker(c.ResolveNamed<IWorker>(Workers.WildsAnimationWorker), c.ResolveNamed<IWorker>(Workers.ExtraWinAnimationWorker), c.ResolveNamed<IWorker>(Workers.WinLinesAnimationWorker)))
                .Named<IWorker>(Workers.StopToRegularCompositeWorker).InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.StopToRegularCompositeWorker))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<RegularSpinToIdle<SpinResponse>>("RegularSpin", "Idle")))
                .InstancePerLifetimeScope();
            
            builder.Register(c => new CompositeSequenceWorker(c.ResolveNamed<IWorker>(Workers.WildsAnimationWorker), c.ResolveNamed<IWorker>(Workers.ExtraWinAnimationWorker), c.ResolveNamed<IWorker>(Workers.WinLinesAnimationWorker)))
                .Named<IWorker>(Workers.StopToFreeSpinsCompositeWorker).InstancePerLifetimeScope();

            // The StopToFreeSpin and StopToEndFreeSpin transitions both run the same free-spins
            // composite worker.
            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.StopToFreeSpinsCompositeWorker))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToFreeSpin<SpinResponse>>("Stop", "FreeSpin")))
                .InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.StopToFreeSpinsCompositeWorker))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToEndFreeSpin<SpinResponse>>("Stop", "EndOfFreeSpins")))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot340ScatterWinLinesWorker>().Named<IWorker>(Workers.ScatterWinLinesAnimationWorker)
                .InstancePerLifetimeScope();
            
            // The scatter composite replaces the win-lines step with the scatter win-lines worker
            // and keeps the wilds and extra-win steps in front of it.
            builder.Register(c => new CompositeSequenceWorker(c.ResolveNamed<IWorker>(Workers.WildsAnimationWorker), c.ResolveNamed<IWorker>(Workers.ExtraWinAnimationWorker), c.ResolveNamed<IWorker>(Workers.ScatterWinLinesAnimationWorker)))
                .Named<IWorker>(Workers.StopToScatterCompositeWorker).InstancePerLifetimeScope();

            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.ScatterWinLinesAnimationWorker))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToBeginFreeSpin<SpinResponse>>("Stop", "BeginFreeSpins")))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WorkerTransitionController>().As<ITransitionController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>(Workers.StopToScatterCompositeWorker))
                .WithParameter(TypedParameter.From(TransitionIndex.FromType<StopToScatter<SpinResponse>>("Stop", "Scatter")))
                .InstancePerLifetimeScope();
            
            // This lambda runs only when the worker is resolved, so it can name
            // AutoSpinsWinLinesAnimationWorker even though that worker is registered on the next
            // line. It starts with the footer worker, which is resolved by its concrete type
            // instead of by name.
            builder.Register(c => new CompositeSequenceWorker(c.Resolve<FooterToBusySpinWorker>(), c.ResolveNamed<IWorker>(Workers.ExtraWinAnimationWorker), c.ResolveNamed<IWorker>(Workers.AutoSpinsWinLinesAnimationWorker)))
                .Named<IWorker>(Workers.StopToEndFrenzyCompositeWorker).InstancePerLifetimeScope();
            builder.RegisterType<Slot340EndFrenzyWinLinesWorker>().Named<IWorker>(Workers.AutoSpinsWinLinesAnimationWorker)
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot340ClearWinLinesWorker>().Named<IWorker>(Workers.ClearWinLinesAnimationWorker)
                .InstancePerLifetimeScope();
        }
        
        private void RegisterTooltips(ContainerBuilder builder)
        {
            builder.RegisterType<Slot340JackpotTooltipComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot340WelcomeTooltipComponent>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Public so that other modules can use the same names. ResolveNamed throws when a name has
        /// no registration, so a misspelled constant fails at resolve time.
        /// </summary>
        public static class Workers
        {
            public const string MakeRequestToStopRegularWorker = "MakeRequestToStopRegularWorker";
            public const string MakeRequestToStopFreeSpinsWorker = "MakeRequestToStopFreeSpinsWorker";
            public const string WildsAnimationWorker = "WildsAnimationWorker";
            public const string ExtraWinAnimationWorker = "ExtraWinAnimationWorker";
            public const string WinLinesAnimationWorker = "WinLinesAnimationWorker";
            public const string AutoSpinsWinLinesAnimationWorker = "AutoSpinsWinLinesAnimationWorker";
            public const string ClearWinLinesAnimationWorker = "ClearWinLinesAnimationWorker";
            public const string ScatterWinLinesAnimationWorker = "ScatterWinLinesAnimationWorker";
            
            public const string StopToRegularCompositeWorker = "StopToRegularCompositeWorker";
            public const string StopToFreeSpinsCompositeWorker = "StopToFreeSpinsCompositeWorker";
            public const string StopToScatterCompositeWorker = "StopToScatterCompositeWorker";
            public const string StopToEndFrenzyCompositeWorker = "StopToEndFrenzyCompositeWorker";
        }

        /// <summary>
        /// Returns a one-item list holding the frenzy trigger icon id, resolved again on each call.
        /// </summary>
        private IEnumerable<int> GetParametricLandingIcons(IComponentContext c)
        {
            return new List<int> {c.Resolve<IFrenzyConfig>().TriggerIconId};
        }

        /// <summary>
        /// Gathers the collect icon id and the three wild variant ids. If two configs return the
        /// same id, it is kept twice.
        /// </summary>
        private IEnumerable<int> GetCommonLandingIcons(IComponentContext c)
        {
            return new List<int>
            {
                c.Resolve<IFrenzyCollectConfig>().CollectIconId,
                c.Resolve<Slot340SlotConfig>().WildIconId,
                c.Resolve<Slot340SlotConfig>().WildX2IconId,
                c.Resolve<Slot340SlotConfig>().WildX3IconId
            };
        }

        /// <summary>
        /// Union yields distinct ids: first the configured cash icon ids, then any jackpot cash ids
        /// not already present. The result is deferred, so the configs are read when the caller
        /// enumerates it, which happens at once through AddRange or ToArray.
        /// </summary>
        private IEnumerable<int> GetCashIcons(IComponentContext c)
        {
            var baseGameCashIcons = new List<int>();
            return baseGameCashIcons.Union(c.Resolve<ICashIconConfig>().CashIconIds).Union(c.Resolve<Slot340JackpotsConfig>().JackpotCashIconIds);
        }
    }
}
