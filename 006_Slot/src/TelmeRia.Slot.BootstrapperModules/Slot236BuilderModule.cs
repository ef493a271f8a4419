using System.Collections.Generic;
using Autofac;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Counters;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot236;
using TelmeRia.Slot.Slot.Slot236.Animations;
using TelmeRia.Slot.Slot.Slot236.Bonus;
using TelmeRia.Slot.Slot.Slot236.Counters;
using TelmeRia.Slot.Slot.Slot236.RandomWild;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.Slot;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The scope of slot 236: the components its builder adds, its two counters (the free spins and the wilds that the
    /// scatter bonus fills), the in-game scatter bonus, and the random wilds that fly from the wilds counter to the reels.
    /// Its slot params are the common ones (five reels of three lines).
    /// </summary>
    public class Slot236BuilderModule : DynamicGameStateMachineBuilderModule
    {
        private const string FreeSpinsCounter = "free_spins";
        private const string WildsCounter = "wilds";

        // the slot's landing icons are not known (its constants are not in the repo): none
        private static readonly List<int> LandingIconIds = new List<int>();
        // a guess: the scatter (which the slot's landing animator lands) is icon 1
        private const int ScatterIconId = 1;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // the footer with the free spins' total win that TotalWinAnimationComponentNew (added by Slot236Builder) reads
            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            // "counter_wilds" is the node the flying wilds start from; "counter_free_spins" is a guess
            builder.Register(c => new Slot236Counter(c.Resolve<ISlotSceneProvider>(), "counter_free_spins")).Named<ICounter>(FreeSpinsCounter).InstancePerLifetimeScope();
            builder.Register(c => new Slot236Counter(c.Resolve<ISlotSceneProvider>(), "counter_wilds")).Named<ICounter>(WildsCounter).InstancePerLifetimeScope();

            builder.RegisterType<StartSlotPopupComponent>().InstancePerLifetimeScope();
            builder.RegisterType<JackpotTooltipComponent>().InstancePerLifetimeScope();
            builder.Register(c => new LandedIconComponent(LandingIconIds, "anim")).InstancePerLifetimeScope();
            builder.Register(c => new BaseSingleLandingAnimationComponent<Slot236LandingAnimator>(false, ScatterIconId)).As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.Register(c => new DefaultIconsDrawOrderComponent(LandingIconIds, LandingIconIds)).InstancePerLifetimeScope();
            builder.Register(c => new Slot236InGameProcessorFactory(c.Resolve<ISlotUiControlFactory>(), c.Resolve<IGameService>(),
                    c.Resolve<IEventAggregator>(), c.ResolveNamed<ICounter>(FreeSpinsCounter), c.ResolveNamed<ICounter>(WildsCounter),
                    c.Resolve<ISlotSceneProvider>()))
                .AsSelf().As<IInGameProcessorFactory<object, object>>().InstancePerLifetimeScope();
            // the scatter bonus: its start component (the StartBonusComponent its builder's base adds) and its controller
            builder.RegisterType<Slot236StartBonusComponent>().As<StartBonusComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot236BonusController>().As<InGameBonusControllerBase<object>>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponentNew>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.Register(c => new AlternativeFreeSpinsBgSoundComponent(c.Resolve<SlotStateListenerComponent>())).InstancePerLifetimeScope();
            builder.Register(c => new Slot236CustomFreeSpinCounterComponent(c.ResolveNamed<ICounter>(FreeSpinsCounter), c.ResolveNamed<ICounter>(WildsCounter)))
                .InstancePerLifetimeScope();

            builder.Register(c => new Slot236FreeSpinWildPlacementController(c.ResolveNamed<ICounter>(WildsCounter),
                    c.Resolve<IResponseProvider<SpinResponse>>(), c.Resolve<ISlotSceneProvider>(), c.Resolve<IFramePulse>(),
                    c.Resolve<ISlotUiControlFactory>(), c.Resolve<IReelEngine>()))
                .As<ISlot236RandomWildPlacementController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot236RandomWildComponent>().InstancePerLifetimeScope();
        }
    }
}
