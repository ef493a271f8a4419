/*
 * Registers slot 180's components after the base dynamic state machine module. A respins adapter
 * stands in for the game state machine, joined by three respin behaviors. Landing animation covers
 * the wild reels and the random feature icons. A random feature panel maps landed feature icons to
 * the respin, substitute wild and cash pay items, then drives them through a detector, state
 * controller and holder factory. A progress panel feeds a bonus that starts a minigame. One
 * mapping list per scope is shared by the feature config and the detector, and one detector is
 * shared by the feature and fade components, so they all judge the same icons.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.CommonInterfaces;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.RandomFeature;
using TelmeRia.Slot.Components.RandomFeature.Holder;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot144;
using TelmeRia.Slot.Slot.Slot180;
using TelmeRia.Slot.Slot.Slot180.Animations;
using TelmeRia.Slot.Slot.Slot180.ProgressPanel;
using TelmeRia.Slot.Slot.Slot180.RandomFeatures;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.StagesBase;
using AutoSpinsFreeSpinsSoundComponent = TelmeRia.Shared.Slot.SlotCommon.AutoSpinsFreeSpinsSoundComponent;
using TotalWinAnimationComponent = TelmeRia.Slot.SlotCommon.TotalWinAnimationComponent;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The scope of slot 180: re-spins (as 135's), the random feature panel (re-spin, random wild, cash pay), the
    /// progress panel whose full quest starts the scatter popup, the landing of the wild reels and feature icons.
    /// </summary>
    public class Slot180BuilderModule : DynamicGameStateMachineBuilderModule
    {
        // Guesses: the panel's sizes and counts (nothing in the sources tells them); the durations are 180's constants.
        private const int RandomFeatureItemsCount = 4;
        /// <summary>
        /// These counts reach only the random feature config, together with the durations from
        /// Slot180Constants, where all are passed by position.
        /// </summary>
        private const int RandomFeatureTurnoverCount = 1;
        private const int RandomFeatureMaxTriggerCount = 3;
        private const int RandomFeatureHolderPoolSize = 6;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // One adapter per scope serves both interfaces, so the respins code and anything
            // asking for the game state machine work with the same object. The interface is
            // written out in full because only the GenericStateMachine namespace is imported, and
            // this names the one in GameStateMachine.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>()
                .As<TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<SpinResponse>>().As<IRespinsStateMachine<SpinResponse>>()
                .InstancePerLifetimeScope();
            // Three behaviors accumulate under IStateMachineBehavior. Autofac returns collections
            // in registration order, so consumers see them in this order.
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            // Exposed only as SpinGameLogicComponentListener.
            builder.RegisterType<RespinsAutoSpinAnimationComponent>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();

            builder.RegisterType<Slot180SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            // landing: the wild reels land (LandedIconComponent), the feature icons land without waiting for each other
            builder.Register(c => new LandedIconComponent(new[] { Slot180Constants.WildReelIconId, Slot180Constants.BigWildReelIconid }, "anim", "anticipation"))
                .InstancePerLifetimeScope();
            // Concat keeps duplicates: an id found both in RandomFeatureLandingIcons and among the
            // multiplier transition keys appears twice. The keys follow in the dictionary's
            // enumeration order.
            builder.Register(c => new Slot180LandedIconComponent(Slot180Constants.RandomFeatureLandingIcons.Concat(Slot180Constants.RandomFeatureMultiplierPostIconTransitions.Keys).ToList(), "anim"))
                .InstancePerLifetimeScope();
            // ToArray copies LandedIcons, so the animator holds its own array.
            builder.Register(c => new BaseSingleLandingAnimationComponent<BaseLandingAnimator>(false, Slot180Constants.LandedIcons.ToArray()))
                .As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            // Gets WildIconId from Slot180Constants and false, passed as they are.
            builder.Register(c => new Slot144WildIconAnimationComponent(false, Slot180Constants.WildIconId)).InstancePerLifetimeScope();
            // Resolving ILandingAnimator[] gathers every ILandingAnimator registered in the scope,
            // including the one above and any from the base module. This happens when the
            // animation component is built; the free-spin one below does the same.
            builder.Register(c => new Slot180RegularSpinAnimationComponent(c.Resolve<ILandingAnimator[]>()))
                .As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot180FreeSpinAnimationComponent(c.Resolve<ILandingAnimator[]>()))
                .As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();

            // random features: their panel, the features it triggers and the fade over the reels while one plays
            builder.RegisterType<Slot180RespinComponent>().InstancePerLifetimeScope();
            // The icons finder and the substitute holder are created anew in this lambda rather
            // than taken from the container.
            builder.Register(c => new Slot180SubstituteWildComponent(new Slot180IconsFinder(), new Slot180SubstituteHolder(), Slot180Constants.RandomWildSurrogateIconId))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot180CashPayPopupComponent>().InstancePerLifetimeScope();
            // Each mapping pairs a feature item from this scope with a table from landed icon id
            // to a second id. The respin table has one entry, and the substitute wild gets a new
            // dictionary copied from RandomMultiplierIconIds. Every cash pay id maps to the same
            // post-feature id, so ids a and b with post id P give a to P and b to P. A repeated
            // cash pay id makes ToDictionary throw.
            builder.Register(c => new List<RandomFeatureIconMapping<IRandomFeatureItem>>
                {
                    new RandomFeatureIconMapping<IRandomFeatureItem>(c.Resolve<Slot180RespinComponent>(),
                        new Dictionary<int, int> { { Slot180Constants.RespinFeatureIconId, Slot180Constants.RespinPostFeatureIconId } }),
                    new RandomFeatureIconMapping<IRandomFeatureItem>(c.Resolve<Slot180SubstituteWildComponent>(),
                        new Dictionary<int, int>(Slot180Constants.RandomMultiplierIconIds)),
                    new RandomFeatureIconMapping<IRandomFeatureItem>(c.Resolve<Slot180CashPayPopupComponent>(),
                        Slot180Constants.CashpayIconIds.ToDictionary(i => i, i => Slot180Constants.CashpayPostFeatureIconId))
                })
                .As<IReadOnlyList<RandomFeatureIconMapping<IRandomFeatureItem>>>().InstancePerLifetimeScope();
            // The constants are passed positionally in this order: item count, turnover count, max
            // trigger count, move and fall durations, pool size, then the shared mapping list.
            builder.Register(c => new RandomFeatureConfig<IRandomFeatureItem>(RandomFeatureItemsCount, RandomFeatureTurnoverCount,
                    RandomFeatureMaxTriggerCount, Slot180Constants.MoveDuration, Slot180Constants.FallDuration, RandomFeatureHolderPoolSize,
                    c.Resolve<IReadOnlyList<RandomFeatureIconMapping<IRandomFeatureItem>>>()))
                .InstancePerLifetimeScope();
            builder.Register(c => new RandomFeatureDetector<IRandomFeatureItem>(c.Resolve<IReadOnlyList<RandomFeatureIconMapping<IRandomFeatureItem>>>()))
                .As<IRandomFeatureDetector<IRandomFeatureItem>>().InstancePerLifetimeScope();
            builder.RegisterType<Slot180RandomFeatureStateController>().As<IStateController<IRandomFeatureItem>>().InstancePerLifetimeScope();
            builder.RegisterType<Slot180RandomFeatureHolderFactory>().As<IRandomFeatureHolderFactory<IRandomFeatureItem>>().InstancePerLifetimeScope();
            // Built by hand from the config, detector, state controller, holder factory and stage
            // holder, each resolved from the scope.
            builder.Register(c => new RandomFeatureComponent<IRandomFeatureItem>(c.Resolve<RandomFeatureConfig<IRandomFeatureItem>>(),
                    c.Resolve<IRandomFeatureDetector<IRandomFeatureItem>>(), c.Resolve<IStateController<IRandomFeatureItem>>(),
                    c.Resolve<IRandomFeatureHolderFactory<IRandomFeatureItem>>(), c.Resolve<IStageHolder>()))
                .InstancePerLifetimeScope();
            // Receives the same per-scope detector instance as the feature component.
            builder.Register(c => new Slot180FadeComponent(c.Resolve<IRandomFeatureDetector<IRandomFeatureItem>>())).InstancePerLifetimeScope();

            // the progress panel: three quests of five progressives from id 1; its full quest starts minigame 41
            builder.Register(c => new Slot180ProgressivePanelStateDetector(Slot180Constants.ProgressiveStartId,
                    Slot180Constants.ProgressiveQuestCount, Slot180Constants.ProgressiveQuestRange))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot180ProgressPanelView>().InstancePerLifetimeScope();
            builder.RegisterType<Slot180ProgressPanel>().InstancePerLifetimeScope();
            // The minigame id is a constant; the event aggregator comes from the container.
            builder.Register(c => new Slot180ProgressBonus(c.Resolve<IEventAggregator>(), Slot180Constants.MinigameId)).InstancePerLifetimeScope();
            builder.RegisterType<Slot180ProgressPanelComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot180TooltipComponent(c.Resolve<ITouchAreaProvider>())).InstancePerLifetimeScope();

            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AdditionalFreeSpinsBgComponent>().InstancePerLifetimeScope();
            // The alias at the top makes this the Shared SlotCommon sound component. It gets three
            // sound names in order, with reels_spin_0 given twice.
            builder.Register(c => new AutoSpinsFreeSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>(), "reels_spin_0", "reels_spin_1", "reels_spin_0"))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot180WelcomeSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
        }
    }
}
