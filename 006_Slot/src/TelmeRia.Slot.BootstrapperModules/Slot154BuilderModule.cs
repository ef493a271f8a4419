/*
 * Registers slot 154's services on a dynamic game state machine module. The icon id arrays and
 * jackpot count at the top are shared by several registrations, so changing one value changes
 * every component built from it. Landing, draw order, jackpot, quick hit and wild animation
 * components all read those shared values.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Components.CollapseIcons;
using TelmeRia.Shared.Slot.Components.DrawOrder;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.BreakingTiles;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot144;
using TelmeRia.Slot.Slot.Slot154;
using TelmeRia.Slot.Slot.Slot154.Animation;
using TelmeRia.Slot.Slot.Slot154.BreakingTiles;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The scope of slot 154: slot 144's jackpot panel, quick hit, logo and wild animation, with slot 154's params,
    /// breaking tiles, feature blast panel and scatter landing.
    /// </summary>
    public class Slot154BuilderModule : DynamicGameStateMachineBuilderModule
    {
        // Guesses: the icon ids are those of slot 171, the slot made on 154's breaking tiles (scatter 1, wild 2);
        // four jackpots as 171's progressives; the quick hit icon is a guess too.
        private static readonly int[] ScatterIconIds = { 1 };
        private static readonly int[] WildIconIds = { 2 };
        private static readonly int[] QuickHitIconIds = { 3 };
        /// <summary>
        /// Both the jackpot component and the quick hit animation get this count, so they stay in
        /// step.
        /// </summary>
        private const int JackpotItemsCount = 4;

        protected override void Load(ContainerBuilder builder)
        {
            // Runs first; Autofac takes the last registration of a service as its default, so the
            // ones below replace the base module's.
            base.Load(builder);

            // One instance per scope answers both IGraphicsSlotParams and Slot154SlotParams
            // requests.
            builder.RegisterType<Slot154SlotParams>().As<IGraphicsSlotParams>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            builder.Register(c => new LandedIconComponent(ScatterIconIds, "anim", new[] { "anticipation" })).InstancePerLifetimeScope();
            // The only landing animator registered here; the arrays resolved below also hold any
            // the base module registers, in registration order.
            builder.Register(c => new BaseSingleLandingAnimationComponent<Slot144ScatterLandingAnimator>(false, ScatterIconIds)).As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot154RegularSpinAnimationComponent(c.Resolve<ILandingAnimator[]>())).As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot154BonusAnimationComponent(c.Resolve<ILandingAnimator[]>())).As<BonusAnimationComponent>().InstancePerLifetimeScope();

            // Slot 154's breaking tiles parts are exposed only through their interfaces.
            builder.RegisterType<Slot154BreakingTilesParameters>().As<IBreakingTilesParameters>().InstancePerLifetimeScope();
            builder.RegisterType<Slot154TileItems>().As<ITileItems>().InstancePerLifetimeScope();
            builder.RegisterType<Slot154ProgressBarItem>().As<IProgressBarItem>().InstancePerLifetimeScope();
            builder.RegisterType<Slot154BreakingTilesComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot154FeatureBlastPanelComponent>().InstancePerLifetimeScope();

            // The scatter icons are handed to the upper ordered draw order component.
            builder.Register(c => new UpperOrderedIconsDrawOrderComponent(ScatterIconIds)).InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot144JackpotComponent(JackpotItemsCount)).InstancePerLifetimeScope();
            builder.Register(c => new Slot144QuickHitAnimationComponent(JackpotItemsCount, QuickHitIconIds)).InstancePerLifetimeScope();
            builder.Register(c => new AlternativeFreeSpinsBgSoundComponent(c.Resolve<SlotStateListenerComponent>(), new[] { "reels_spin_0" })).InstancePerLifetimeScope();
            builder.RegisterType<AdditionalFreeSpinsBgComponent>().InstancePerLifetimeScope();
            builder.RegisterType<CollapseIconsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<WelcomeSoundComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot144LogoComponent()).InstancePerLifetimeScope();
            builder.Register(c => new Slot144WildIconAnimationComponent(false, WildIconIds)).InstancePerLifetimeScope();
            builder.RegisterType<CustomAnticipatorsReelSoundModelComponent>().InstancePerLifetimeScope();
        }
    }
}
