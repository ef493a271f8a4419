/*
 * Registers with Autofac, after DynamicGameStateMachineBuilderModule, the services of slot 261.
 * These are a footer with total win, slot params, a custom config loaded for the fixed id 261, a
 * condition registrar, 292's anticipation module, and sound, background and tooltip components.
 * The walking wild icons and the spin and bet progress with sticky icons come last. Most
 * registrations are one instance per lifetime scope. The walking icon controller is reached
 * through a footer-blocking wrapper, and two progress data providers are built separately with
 * indexes 0 and 1.
 */
using System.Linq;
using Autofac;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Progress;
using TelmeRia.Shared.Slot.ReelEngineTools;
using TelmeRia.Shared.Slot.StickyIcons;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot261;
using TelmeRia.Slot.Slot.Slot261.Conditions;
using TelmeRia.Slot.Slot.Slot261.Progress;
using TelmeRia.Slot.Slot.Slot261.SpinProgress;
using TelmeRia.Slot.Slot.Slot261.SpinProgress.Controller;
using TelmeRia.Slot.Slot.Slot261.SpinProgress.UI;
using TelmeRia.Slot.Slot.Slot261.StickyIcons;
using TelmeRia.Slot.Slot.Slot261.WalkingIcons;
using TelmeRia.Slot.Slot.Slot292.Modules;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.Config;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot261BuilderModule : DynamicGameStateMachineBuilderModule
    {
        /// <summary>
        /// Base Load runs first, so any service registered again here overrides the base's
        /// registration for single resolves.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // the footer with the free spins' total win that TotalWinAnimationComponentNew reads
            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot261GraphicsSlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            // The id is the literal 261, not the current slot id. One instance serves as itself,
            // ICustomGameConfig, ILandingIconsConfig and IAnticipationConfig.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot261CustomConfig>(261))
                .AsSelf().As<ICustomGameConfig>().As<ILandingIconsConfig>().As<TelmeRia.Shared.Slot.Anticipation.Config.IAnticipationConfig>().InstancePerLifetimeScope();
            // Exposes the AnticipationCalculatorConfig of the shared config instance under its own
            // type.
            builder.Register(c => c.Resolve<Slot261CustomConfig>().AnticipationCalculatorConfig).InstancePerLifetimeScope();
            builder.RegisterType<Slot261ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();

            //anticipation (261's anticipators, as 292's)
            builder.RegisterModule<Slot292AnticipationModule>();

            builder.RegisterType<StartSlotPopupComponent>().InstancePerLifetimeScope();
            // Landed icons are the scatter indexes of the scope's IGraphicsSlotParams, which is
            // Slot261GraphicsSlotParams. The sticky draw order below uses the same scatter
            // indexes.
            builder.Register(c => new LandedIconComponent(c.Resolve<IGraphicsSlotParams>().ScatterIcons.Select(i => i.IconIndex).ToList(), "anim", "anticipation")).InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponentNew>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.Register(c => new CustomBackgroundComponent()).InstancePerLifetimeScope();
            builder.Register(c => new AlternativeFreeSpinsBgSoundComponent(c.Resolve<SlotStateListenerComponent>(), "free_spins")).InstancePerLifetimeScope();
            builder.RegisterType<JackpotTooltipComponent>().InstancePerLifetimeScope();
            builder.Register(c => new StickyIconsDrawOrderComponent(c.Resolve<IGraphicsSlotParams>().ScatterIcons.Select(i => i.IconIndex).ToList(),
                c.Resolve<Slot261CustomConfig>().StickyIconId)).InstancePerLifetimeScope();

            //walking icons
            builder.RegisterModule<WalkingIconsModule<SpinResponse>>();
            // The wild id is the first entry of WildIcons, so an empty wild list makes First throw
            // when this is resolved. The reel count comes from the same params.
            builder.Register(c => new Slot261RandomWalkingIconsDataProvider(c.Resolve<IGraphicsSlotParams>().WildIcons.First().IconIndex, c.Resolve<IGraphicsSlotParams>().ReelCount, 0))
                .InstancePerLifetimeScope();
            // The random and spin response providers are registered under their own types only.
            // The decorator is the one that IWalkingIconsDataProvider consumers receive.
            builder.RegisterType<SpinResponseWalkingIconsDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot261WalkingIconDataProviderDecorator>().As<IWalkingIconsDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot261WalkingIconsCountValidator>().As<ISlot261WalkingIconsCountValidator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot261WalkingIconsController>().InstancePerLifetimeScope();
            // IWalkingIconsController consumers get the block footer wrapper, built around the
            // scope's concrete walking icons controller and ISpinStopFooter. The concrete
            // controller stays reachable by its own type.
            builder.Register(c => new Slot261BlockFooterDecorator(c.Resolve<Slot261WalkingIconsController>(), c.Resolve<ISpinStopFooter>()))
                .As<IWalkingIconsController>().InstancePerLifetimeScope();
            // The two TypedParameters fill the constructor parameters of type string and int with
            // "wild_holder" and 0.
            builder.RegisterType<Slot261ReelsAreaMovementController>()
                .WithParameter(new TypedParameter(typeof(string), "wild_holder"))
                .WithParameter(new TypedParameter(typeof(int), 0))
                .As<IIconMovementController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot261WalkingIconsComponent>().InstancePerLifetimeScope();

            //progress
            builder.RegisterType<ReelEngineOverlappingIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot261StickyIconControllerFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot261StickyIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<SpinResponseProgressByBetDataProvider<SpinResponse>>().As<IProgressByBetDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<SpinResponseStickyIconsByBetDataProvider<SpinResponse>>().As<IStickyIconsByBetDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot261SpinProgressPanelController<Slot261SpinProgressUiControl>>().As<ISlot261SpinProgressPanelController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot261SpinProgressController>().As<ISlot261SpinProgressController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot261ProgressFacade>().InstancePerLifetimeScope();
            // Registered per dependency, so each resolve builds a new provider. The progress
            // controller below relies on this to get two separate providers.
            builder.RegisterType<Slot261ProgressDataProvider>().InstancePerDependency();
            builder.RegisterType<Slot261CurrentProgressController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot261GlobalProgressController>().InstancePerLifetimeScope();
            // Resolves the data provider twice, with int parameters 0 and 1, giving two distinct
            // instances. These are passed after the scope's shared current and global progress
            // controllers.
            builder.Register(c => new Slot261ProgressController(c.Resolve<Slot261CurrentProgressController>(),
                c.Resolve<Slot261GlobalProgressController>(),
                c.Resolve<Slot261ProgressDataProvider>(new TypedParameter(typeof(int), 0)),
                c.Resolve<Slot261ProgressDataProvider>(new TypedParameter(typeof(int), 1)))).InstancePerLifetimeScope();
            builder.RegisterType<Slot261ProgressComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot261SpinProgressComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot261FreeSpinsProgressComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot261ClearOverlappingIconsComponent>().InstancePerLifetimeScope();
        }
    }
}
