/*
 * Registers slot 171's components per lifetime scope, after the base dynamic state machine module.
 * These are a slot-specific state machine behavior, params, jackpot config and component, footer,
 * icon model, bonus start, scatter landing, breaking tiles, sticky wild, sounds and tooltip. Icon
 * and jackpot ids come from Slot171Constants. The jackpot config id comes from the virtual
 * SubGameId, which a derived module can override while keeping every other registration.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot129;
using TelmeRia.Slot.Slot.Slot154.BreakingTiles;
using TelmeRia.Slot.Slot.Slot171;
using TelmeRia.Slot.Slot.Slot171.BreakingTiles;
using TelmeRia.Slot.Slot.Slot171.StateMachine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot125.Config;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The scope of slot 171 and the slots made on it (186): its params, jackpot panel (slot 125's config), breaking
    /// tiles, sticky wild, scatter landing, progressive bonus start, tooltip and sounds.
    /// </summary>
    public class Slot171BuilderModule : DynamicGameStateMachineBuilderModule
    {
        /// <summary>
        /// Read only by the jackpot config load. An override such as 186 makes the derived module
        /// load that id's Slot125JackpotConfig.
        /// </summary>
        protected virtual int SubGameId => 171;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Added as one more IStateMachineBehavior. Collections of that service include it
            // alongside any behaviors the base module registers.
            builder.RegisterType<Slot171StateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<Slot171SlotParams>().As<IGraphicsSlotParams>().AsSelf().InstancePerLifetimeScope();
            // Exposed both as IJackpotConfig and as Slot125JackpotConfig, which share one loaded
            // instance. The jackpot component receives it through the interface.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot125JackpotConfig>(SubGameId)).As<IJackpotConfig>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            // Consumers asking for DefaultIconModelComponent or StartBonusComponent get these
            // subclasses instead.
            builder.RegisterType<RightIconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot171StartBonusComponent>().As<StartBonusComponent>().InstancePerLifetimeScope();

            // The landed-icon component and the landing animator read the same
            // Slot171Constants.ScatterIconIds, so both react to the same icons.
            builder.Register(c => new LandedIconComponent(Slot171Constants.ScatterIconIds, "anim", new[] { "anticipation" })).InstancePerLifetimeScope();
            builder.Register(c => new BaseSingleLandingAnimationComponent<ConditionalLandingAnimator>(false, Slot171Constants.ScatterIconIds)).As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();

            // Slot 154's parameters are paired with slot 171's tile and progress bar items, each
            // exposed only through its interface.
            builder.RegisterType<Slot154BreakingTilesParameters>().As<IBreakingTilesParameters>().InstancePerLifetimeScope();
            builder.RegisterType<Slot171TileItems>().As<ITileItemsWithLevel>().InstancePerLifetimeScope();
            builder.RegisterType<Slot171ProgressBarItem>().As<IProgressBarItemWithLevel>().InstancePerLifetimeScope();
            builder.RegisterType<Slot171BreakingTilesComponent>().InstancePerLifetimeScope();

            // The draw order and the helper both receive StickyWildIconId, so they work on the
            // same icon.
            builder.Register(c => new StickyIconsDrawOrderComponent(Slot171Constants.ScatterIconIds, Slot171Constants.StickyWildIconId)).InstancePerLifetimeScope();
            builder.Register(c => new BaseStickyWildHelper(Slot171Constants.StickyWildIconId)).InstancePerLifetimeScope();
            builder.RegisterType<Slot129StickyWildComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            // Built by hand from the constant jackpot ids, the shared IJackpotConfig above and the
            // scope's generic game state machine.
            builder.Register(c => new Slot171JackpotComponent(
                Slot171Constants.JackpotsIds,
                c.Resolve<IJackpotConfig>(),
                c.Resolve<IGameStateMachine<SpinResponse>>()
            )).InstancePerLifetimeScope();
            builder.Register(c => new AlternativeFreeSpinsBgSoundComponent(c.Resolve<SlotStateListenerComponent>(), new[] { "reels_spin_0" })).InstancePerLifetimeScope();
            builder.RegisterType<WelcomeSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot171TooltipComponent>().InstancePerLifetimeScope();
        }
    }
}
