/*
 * Configures the Autofac container for machine 184. It loads the machine's custom config and maps
 * shared slot services to machine-specific types or to types reused from the Slot144 and Slot147
 * namespaces. It also wires the feature components: the progress panel, wheel bonus, jackpot, gong
 * landing effects and sounds. Every registration is per lifetime scope, so each type resolves to
 * one instance per scope, shared by all its dependents. Factory lambdas run only on first resolve,
 * which lets them use Slot184Config and Slot184JackpotComponent even though those are registered
 * elsewhere in the method.
 */
using System.Linq;
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot144;
using TelmeRia.Slot.Slot.Slot147;
using TelmeRia.Slot.Slot.Slot184;
using TelmeRia.Slot.Slot.Slot184.Jackpot;
using TelmeRia.Slot.Slot.Slot184.Landing;
using TelmeRia.Slot.Slot.Slot184.Progressive;
using TelmeRia.Slot.SlotCommon;
using DeviceScreen = Slots.Common.Utils.DeviceScreen;
using Monosyne;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Shared.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot184BuilderModule : DynamicGameStateMachineBuilderModule
    {
        /// <summary>
        /// Machine number used only as the key passed to LoadCustomConfig.
        /// </summary>
        private int MachineId => 184;

        protected override void Load(ContainerBuilder builder)
        {
            // Base registrations run first, so any service registered again below overrides them
            // under Autofac's last-registration-wins rule.
            base.Load(builder);

            // Registered AsSelf so the factories below can resolve the typed config; the load
            // happens once per scope, on first request.
            builder.Register(c => c.Resolve<Shared.ISlotConfigManager>().LoadCustomConfig<Slot184Config>(MachineId))
                .AsSelf()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot184SlotParams>().As<IGraphicsSlotParams>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<Slot.Slot184.Slot184ProviderFactory>().As<IProviderFactory>().InstancePerLifetimeScope();
            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RightIconModelComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot184GameConfigIconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot184FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot147PopupEventSenderComponent>().As<PopupEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot144ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot144RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot144FreeSpinAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot144BonusAnimationComponent>().As<BonusAnimationComponent>().InstancePerLifetimeScope();

            // A lambda is needed because the constructor takes a literal bool, which Autofac
            // cannot supply itself.
            builder.Register(c => new ReelEngineComponent(true)).As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();
            builder.Register(c => new Slot184SoundComponent(c.Resolve<SlotStateListenerComponent>(), "fs_bg_sound")).InstancePerLifetimeScope();
            // Receives the scope's single Slot184ProgressPanelView, the same instance that
            // Slot184ProgressPanelComponent gets below, so both act on one view.
            builder.Register(c => new Slot184ProgressPanel(c.Resolve<Slot184ProgressPanelView>(), c.Resolve<Slot184Config>()))
                .AsSelf().InstancePerLifetimeScope();
            // Resolves Slot184JackpotComponent by its concrete type, which the AsSelf registration
            // at the end of the method provides.
            builder.Register(c => new Slot184FeatureTransitionComponent(c.Resolve<Slot184JackpotComponent>(), c.Resolve<Slot184Config>()))
                .AsSelf().InstancePerLifetimeScope();
            builder.Register(c => new ScaleComponent(c.Resolve<DeviceScreen>(), new Vector2D(-38f, 0f), new Vector2D(1.1f,1.1f))).InstancePerLifetimeScope();
            builder.Register(c => new Slot184ProgressPanelView(c.Resolve<Slots.Common.IEventAggregator>(), c.Resolve<Slot184Config>(), "progress_panel"))
                .AsSelf().InstancePerLifetimeScope();
            // The component is tagged with the config's ProgressiveIcons through WithId before the
            // container hands it out.
            builder.Register(c => new Slot184ProgressPanelComponent(c.Resolve<Slot184ProgressPanel>(), c.Resolve<Slot184ProgressPanelView>())
                    .WithId(c.Resolve<Slot184Config>().ProgressiveIcons))
                .InstancePerLifetimeScope();
            // JackpotIcons is copied into a new List with ToList, so the bonus does not hold the
            // config's own collection.
            builder.Register(c => new Slot184WheelOfFortuneBonus(c.Resolve<Slots.Common.IEventAggregator>(), c.Resolve<Slot184Config>(), c.Resolve<Slot184Config>().JackpotIcons.ToList()))
                .AsSelf().InstancePerLifetimeScope();
            // This component and the landing animator below both take GongIcons from the same
            // config instance, so changing that set in config affects both.
            builder.Register(c => new LandedIconComponent(c.Resolve<Slot184Config>().GongIcons, "anim", new string[]{"anticipation"})).InstancePerLifetimeScope();
            // Exposed only as ILandingAnimator; the gong icon ids are copied into an array for it.
            builder.Register(c => new BaseSingleLandingAnimationComponent<Slot184LandingAnimator>(true, c.Resolve<Slot184Config>().GongIcons.ToArray())).As<ILandingAnimator>().InstancePerLifetimeScope();

            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot184ReelAnimComponent>().InstancePerLifetimeScope();
            builder.RegisterType<InfoTooltipComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot184GoodFortuneComponent>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<StartSlotPopupComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot184WheelOfFortuneComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot184JackpotComponent>().AsSelf().InstancePerLifetimeScope();
        }
    }
}
