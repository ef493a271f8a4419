/*
 * Loads slot 240's config and builds the rest of the scope from it. The slot params, landed icons,
 * scatter landing and draw order all read the same config instance. The free spins animator
 * wrapper and the spun reels component are exposed both as themselves and by interface, so either
 * request gets one object per scope.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.Slot240;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot137.Footer;
using TelmeRia.Slot.Slot.Slot240;
using TelmeRia.Slot.Slot.Slot240.FreeSpins;
using TelmeRia.Slot.Slot.Slot240.Rapids;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The module of slot 240: its config (the free spins' reel sets, the rapid jackpots' texts), slot params, and what
    /// the components its builder adds take, as 248's module (which came after it) registers them.
    /// </summary>
    public class Slot240BuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Keyed by the slot id that ICurrentSlotIdStorage holds when the config is resolved,
            // not by a fixed number. That storage must hold the right slot before this scope first
            // resolves the config.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot240Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .AsSelf()
                .As<IReelSets>()
                .InstancePerLifetimeScope();

            // The params take the config from the same scope, so they see the same reel sets the
            // config exposes as IReelSets.
            builder.Register(c => PostConstructionFactory.Create(() => new Slot240SlotParams(c.Resolve<Slot240Config>())))
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            // The int 0 reaches the constructor by its type.
            builder.RegisterType<MultiEngineWithConfigDefaultReelEngineComponent>()
                .WithParameter(TypedParameter.From(0))
                .InstancePerLifetimeScope();
            builder.RegisterType<StartSlotPopupComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot137FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            // A one-element list, so only the config's scatter icon gets the anim and anticipation
            // animations. The landing animator and the draw order below use the same id.
            builder.Register(c => new LandedIconComponent(new List<int> { c.Resolve<Slot240Config>().ScatterIconId }, "anim", "anticipation"))
                .InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.Register(c => new BaseSingleLandingAnimationComponent<BaseLandingAnimator>(false, c.Resolve<Slot240Config>().ScatterIconId))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();
            builder.Register(c => new MultiEngineIconsDrawOrderComponent(new List<int> { c.Resolve<Slot240Config>().ScatterIconId }))
                .InstancePerLifetimeScope();

            // One instance per scope serves both Slot240FreeSpinsAnimatorWrapper and
            // IFreeSpinsAnimator. The spun reels component below is shared the same way.
            builder.RegisterType<Slot240FreeSpinsAnimatorWrapper>().AsSelf().As<IFreeSpinsAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot240SpinnedReelsComponent>().AsSelf().As<ISpinnedReelsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<InitialReelsSetter>().As<IInitialReelsSetter>().InstancePerLifetimeScope();
            builder.RegisterType<Slot240FreeSpinsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot240RapidJackpotsComponent>().InstancePerLifetimeScope();
        }
    }
}
