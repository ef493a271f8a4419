/*
 * Loads slot 238's config by MachineId and builds the landed icons and the landing animator from
 * its landing icons map, so both animate the same distinct set of ids. The other registrations put
 * 238's footer, icon model, reel engines, backgrounds, sounds and spin, scatter and free spins
 * animations under the shared base types.
 */
using System.Linq;
using Autofac;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.SlotCommon.Slot238.Config;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot238;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The scope of slot 238 (built like slot 223: a multi engine slot with slot 223's footer): its config, params,
    /// sticky icons, progress bar, backgrounds, sounds, landing and win animations.
    /// </summary>
    public class Slot238BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Virtual, so a derived module can load another machine's config through this same wiring.
        /// </summary>
        protected virtual int MachineId => 238;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Also shared as ILandingIconsConfig. The landing registrations read the map through
            // that interface and get this same instance.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot238Config>(MachineId))
                .AsSelf()
                .As<ILandingIconsConfig>()
                .InstancePerLifetimeScope();

            builder.Register(c => PostConstructionFactory.Create(() => new Slot238SlotParams()))
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot238FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            // The ReelEngineComponentBase service is served by a multi engine reel engine
            // constructed with true.
            builder.Register(c => new MultiEngineReelEngineComponent(true)).As<ReelEngineComponentBase>().InstancePerLifetimeScope();
            builder.Register(c => new MultiEngineDefaultReelEngineComponent(0)).InstancePerLifetimeScope();

            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot238StartSlotPopupComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot238CustomBackgroundComponent("bg", "default", "fs")).InstancePerLifetimeScope();
            builder.Register(c => new AlternativeFreeSpinsBgSoundComponent(c.Resolve<SlotStateListenerComponent>(), "reels_spin_0"))
                .InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot238ProgressBarComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot238StickyIconComponent>().InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            // Flattens every map entry's id list and drops repeats. For example, entries listing
            // 3, 5 and 5, 7 give 3, 5 and 7, once each.
            builder.Register(c => new LandedIconComponent(
                    c.Resolve<ILandingIconsConfig>().LandingIcons.SelectMany(kvp => kvp.Value).Distinct().ToList(),
                    "anim",
                    "anticipation"))
                .InstancePerLifetimeScope();
            // Computed separately from the list above, but from the same config instance, so both
            // hold the same ids.
            builder.Register(c => new BaseSingleLandingAnimationComponent<BaseLandingAnimator>(false,
                    c.Resolve<ILandingIconsConfig>().LandingIcons.SelectMany(kvp => kvp.Value).Distinct().ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            // Registered under the shared animation base types, so consumers of those types
            // receive 238's versions.
            builder.RegisterType<Slot238RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot238ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot238FreeSpinsAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
        }
    }
}
