/*
 * Registers slot 166's components per lifetime scope, after the base dynamic state machine module.
 * These are the params, footer, scatter landing and draw order, jackpot helper and quick-hit
 * animation, sounds, collapsing icons and wild animation. They also include the progress chain of
 * boosts, panel view, panel, minigame, map and flying reference animations. The static id arrays
 * and the jackpot numbers at the top are the only values passed in by hand; Autofac fills every
 * other dependency from the same scope. Components that need the same type, such as the boost
 * component or the jackpot helper, therefore share one instance.
 */
using System.Linq;
using Autofac;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Components.CollapseIcons;
using TelmeRia.Shared.Slot.Components.DrawOrder;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.ReferenceAnimation;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.ReferenceAnticipators;
using TelmeRia.Slot.Slot.Slot144;
using TelmeRia.Slot.Slot.Slot166;
using TelmeRia.Slot.Slot.Slot166.Jackpot;
using TelmeRia.Slot.Slot.Slot166.Progress;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The scope of slot 166: slot 144's wild animation and collapsing icons, its own jackpot panel and rapid fire quick
    /// hit, the progress panel whose full progress runs the progress minigame, its boosts and the progress map.
    /// </summary>
    public class Slot166BuilderModule : DynamicGameStateMachineBuilderModule
    {
        // Guesses: scatter 1 and wild 2 as 170's (the slot made on 166); 170's jackpot count and start index; 170's
        // progress minigames (17-20).
        private static readonly int[] ScatterIconIds = { 1 };
        private static readonly int[] WildIconIds = { 2 };
        /// <summary>
        /// The rapid-fire wild id is cast from the Slot166Icons enum, so it follows the enum's
        /// value.
        /// </summary>
        private static readonly int[] QuickHitIconIds = { (int)Slot166Icons.W_RAPID_FIRE };
        /// <summary>
        /// This count and the start index below reach only the jackpot helper's constructor.
        /// </summary>
        private const int JackpotCount = 8;
        private const int StartJackpotIndex = 4;
        /// <summary>
        /// Range(17, 4) yields four consecutive ids, 17, 18, 19 and 20, which the progress minigame
        /// receives through WithIds.
        /// </summary>
        private static readonly int[] ProgressiveMiniGames = Enumerable.Range(17, 4).ToArray();

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // AsSelf together with As lets consumers ask for either Slot166SlotParams or
            // IGraphicsSlotParams and get one shared instance per scope.
            builder.RegisterType<Slot166SlotParams>().As<IGraphicsSlotParams>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            // The landed-icon, landing-animator and draw-order components are all handed the same
            // static ScatterIconIds array, so editing it changes all three together.
            builder.Register(c => new LandedIconComponent(ScatterIconIds, "anim", new[] { "anticipation" })).InstancePerLifetimeScope();
            builder.Register(c => new BaseSingleLandingAnimationComponent<Slot144ScatterLandingAnimator>(false, ScatterIconIds)).As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.Register(c => new UpperOrderedIconsDrawOrderComponent(ScatterIconIds)).InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();

            // Built by hand from the two constants. The quick-hit animation resolves this same
            // per-scope instance.
            builder.Register(c => new Slot166JackpotHelper(JackpotCount, StartJackpotIndex)).InstancePerLifetimeScope();
            builder.RegisterType<Slot166JackpotComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot166QuickHitAnimationComponent(c.Resolve<Slot166JackpotHelper>(), QuickHitIconIds)).InstancePerLifetimeScope();
            builder.Register(c => new AlternativeFreeSpinsBgSoundComponent(c.Resolve<SlotStateListenerComponent>(), new[] { "reels_spin_0" })).InstancePerLifetimeScope();
            builder.RegisterType<AdditionalFreeSpinsBgComponent>().InstancePerLifetimeScope();
            builder.RegisterType<CollapseIconsComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot144WildIconAnimationComponent(false, WildIconIds)).InstancePerLifetimeScope();
            builder.RegisterType<CustomAnticipatorsReelSoundModelComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot166BoostComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot166ProgressPanelView>().InstancePerLifetimeScope();
            builder.RegisterType<Slot166ProgressPanel>().InstancePerLifetimeScope();
            // Reuses the scope's Slot166BoostComponent instance. The as-cast types the lambda's
            // result, and so the registration, as Slot166ProgressMiniGame, so consumers can
            // request that class.
            builder.Register(c => new Slot166ProgressMiniGame(c.Resolve<IEventAggregator>(), c.Resolve<Slot166BoostComponent>()).WithIds(ProgressiveMiniGames) as Slot166ProgressMiniGame)
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot166ProgressPanelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot166ProgressMapComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AnimationNameConvention>().InstancePerLifetimeScope();
            // ReferenceObjectActivator is resolvable only through IReferenceObjectActivator, not
            // by its class.
            builder.RegisterType<ReferenceObjectActivator>().As<IReferenceObjectActivator>().InstancePerLifetimeScope();
            builder.RegisterType<ReferenceFliyngAnimationComponent>().InstancePerLifetimeScope();
        }
    }
}
