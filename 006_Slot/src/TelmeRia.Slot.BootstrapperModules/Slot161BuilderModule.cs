/*
 * Registers the components that slot 161's scope resolves, on top of the base multi-engine
 * module's registrations. These cover the graphic params and two custom configs, Slot147's
 * jackpot, wild, mystery, landing, sound and floating-text components, and scale-based win
 * animations in place of the line ones. They also cover the puzzle progress chain of registrar,
 * panel, view, activation factory and bonus. Every registration lives per lifetime scope, so each
 * resolve inside one scope returns the same instance. Lambda registrations run only on first
 * resolve, so the params, config and state machine they read come from that scope at that time.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Slots.Common;
using Slots.Common.StagesBase;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Components.PuzzleFeature;
using TelmeRia.Shared.Slot.Components.PuzzleFeature.Panel;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot147;
using TelmeRia.Slot.Slot.Slot147.Jackpot;
using TelmeRia.Slot.Slot.Slot147.LandingAnimators;
using TelmeRia.Slot.Slot.Slot161;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot125.Config;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Slot161's module (it exists nowhere; no sibling module repeats Slot161Builder, which is made of Slot147's components):
    /// the components its builder adds, on Slot147's slot params and config. Guesses: jackpot progressives 0-2, the puzzle's
    /// bonus id 31 (as 152's) on its one engine (0), good fortune at one spin in ten for a win of five times the bet, the sounds' names (179's), its scatters' landing (as 179's, three to win).
    /// </summary>
    public class Slot161BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Both custom config loads read this id. Being a const, it cannot be changed by a derived
        /// module, unlike the virtual id of the slot 171 module.
        /// </summary>
        private const int SubGameId = 161;

        /// <summary>
        /// Calls the base first. When the base module and this one register the same service,
        /// Autofac resolves the later registration from this module by default.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Exposed only as IGraphicsSlotParams, not as Slot147SlotParams. Both scatter lookups
            // below resolve this same per-scope params instance.
            builder.Register(c => Factory.PostConstructionFactory.Create<Slot147SlotParams>()).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            // Loaded for id 161 and registered only as its own type. The next line is a second
            // load for the same id, exposed as IJackpotConfig, which the jackpot component
            // resolves.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot147Config>(SubGameId)).InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot125JackpotConfig>(SubGameId)).As<IJackpotConfig>().InstancePerLifetimeScope();
            // Registered as the base class only. Consumers asking for PopupEventSenderComponent or
            // FooterComponent get these subclasses, and the subclasses cannot be resolved by their
            // own type.
            builder.RegisterType<Slot161ProgressPopupEventSenderComponent>().As<PopupEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            // Resolvable only by its own type. It gets the fixed list 0, 1, 2 with the scope's
            // IJackpotConfig and generic game state machine; if either is not registered,
            // resolution throws.
            builder.Register(c => new Slot147JackpotComponent(new List<int> { 0, 1, 2 }, c.Resolve<IJackpotConfig>(), c.Resolve<IGameStateMachine<SpinResponse>>()))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot147ExpandedWildComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot147MysterySymbolComponent>().InstancePerLifetimeScope();
            // Projects each scatter icon to its IconIndex. The ToList here and the ToArray in the
            // next registration each build their own collection, so the two components never share
            // one.
            builder.Register(c => new Slot147LandedIconComponent(c.Resolve<IGraphicsSlotParams>().ScatterIcons.Select(i => i.IconIndex).ToList(), "anim", "anticipation"))
                .InstancePerLifetimeScope();
            // Arguments are positional. The scatter index array comes from the same params as the
            // landed-icon component, so adding a scatter icon to the params reaches both.
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(new[] { 0 }, false, 3, new[] { 1, 1, 1, 1, 1 },
                c.Resolve<IGraphicsSlotParams>().ScatterIcons.Select(i => i.IconIndex).ToArray())).As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.Register(c => new MultiEngineIconsDrawOrderComponent(new List<int> { 1 })).InstancePerLifetimeScope();
            builder.RegisterType<StartSlotPopupComponent>().InstancePerLifetimeScope();
            // Needs SlotStateListenerComponent from the container; the two strings are sound names
            // passed as they are.
            builder.Register(c => new Slot147SoundComponent(c.Resolve<SlotStateListenerComponent>(), "free_spins_bg", "reels_spin")).InstancePerLifetimeScope();
            builder.RegisterType<Shared.Slot.Components.InfoTooltip.InfoTooltipComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AdditionalFreeSpinsBgComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot147FloatingTextComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot147GoodFortuneComponent(10, 5)).InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
            // its builder takes the line renderer out (243 ways): wins are shown scaled, as 125's and 203's
            builder.RegisterType<MultiEngine.Actions.Scale.MultiEngineScaleRegularSpinAnimationComponent>().As<Actions.Lines.Animations.RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            // The bonus, scatter and free-spin scale variants follow the regular-spin one. Each of
            // the four line animation services is mapped to a multi-engine scale implementation,
            // and each implementation is exposed only through its base class.
            builder.RegisterType<MultiEngine.Actions.Scale.MultiEngineScaleBonusAnimationComponent>().As<Actions.Lines.Animations.BonusAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngine.Actions.Scale.MultiEngineScaleScatterAnimationComponent>().As<Actions.Lines.Animations.ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngine.Actions.Scale.MultiEngineScaleFreeSpinAnimationComponent>().As<Actions.Lines.Animations.FreeSpinAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<PuzzleProgressPanelComponent>().InstancePerLifetimeScope();
            // Exposed as IConditionRegistrar; as the later registration, it is the default one for
            // this scope if the base module adds another.
            builder.RegisterType<PuzzleConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<PuzzleProgressPanelView>().InstancePerLifetimeScope();
            builder.RegisterType<PuzzleFeatureActivationFactory>().As<IPuzzleFeatureActivationFactory>().InstancePerLifetimeScope();
            // WithBonusId(31) is applied to the new bonus before registration. The chained result
            // is what gets exposed as ISlotBonus, and it is not resolvable as PuzzleProgressBonus.
            builder.Register(c => new PuzzleProgressBonus(c.Resolve<IStageHolder>(), c.Resolve<IEventAggregator>()).WithBonusId(31)).As<ISlotBonus>()
                .InstancePerLifetimeScope();
            // Takes the scope's single PuzzleProgressPanelView, the instance registered above,
            // along with an empty list and 0.
            builder.Register(c => new PuzzleProgressPanel(c.Resolve<PuzzleProgressPanelView>(), c.Resolve<ISlotStateProvider>(), new List<int>(), 0))
                .InstancePerLifetimeScope();
        }
    }
}
