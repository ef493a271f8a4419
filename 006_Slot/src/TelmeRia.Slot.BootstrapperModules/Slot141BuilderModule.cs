/*
 * Configures the Autofac container for machine 141 on top of the shared multi-engine
 * registrations. Load first runs the base module. It then registers the 141-specific config,
 * graphics params, network provider, animations, reel helpers, jackpot and wheel-of-fortune parts.
 * Every registration is per lifetime scope, so components resolved within one scope share the same
 * instances. Autofac hands out the last registration of a service, so anything registered here
 * after base.Load wins over an earlier registration of the same service when one instance is
 * resolved.
 */
using System.Linq;
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Components.MultiEngineHelper;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Slot.Slot134.Scatter;
using TelmeRia.Slot.Slot.Slot141.Animation;
using TelmeRia.Slot.Slot.Slot141.Denomination;
using TelmeRia.Slot.Slot.Slot141.Engine;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;
using Slots.Common;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot141.Jackpot;
using TelmeRia.Slot.Slot.Slot141;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Slot.Slot.Slot141.Reels;
using TelmeRia.Slot.Slot.Slot141.WildReel;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Footer;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Autofac module builder for Slot141
    /// </summary>
    public class Slot141BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// Passed to LoadCustomConfig to choose the config to load; it is virtual, so a derived
        /// module can reuse every registration below with a different machine's config.
        /// </summary>
        protected virtual int MachineId => 141;

        protected override void Load(ContainerBuilder builder)
        {
            // Runs first so the shared registrations exist before this method adds its own;
            // because the last registration of a service wins, the ones below take precedence over
            // base ones for single resolves.
            base.Load(builder);

            // One config object serves four service types, so any request for Slot141Config,
            // JackpotConfig, IWheelOfFortuneConfig or ICustomGameConfig within a scope gets the
            // same instance, including the one passed to the wheel-of-fortune bonus further down.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot141Config>(MachineId))
                .AsSelf()
                .As<JackpotConfig>()
                .As<IWheelOfFortuneConfig>()
                .As<ICustomGameConfig>()
                .InstancePerLifetimeScope();

            builder.Register(c => PostConstructionFactory.Create(() => new Slot141SlotParams())).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.RegisterType<Slot141NetAPIProviderFactory>().As<IProviderFactory>().InstancePerLifetimeScope();
            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            // The landed-icon ids are the scatter icons followed by the jackpot icon ids; Concat
            // keeps that order and does not drop ids that appear in both lists.
            builder.Register(c => new LandedIconComponent(Slot141Constants.ScatterIcons.Concat(Slot141Constants.JackpotIconIds).ToArray(), "anim", new[] { "anticipation" }))
                .InstancePerLifetimeScope();

            // Registered only as ILandingAnimator, so it cannot be resolved by its concrete type
            // and instead joins any collection of landing animators taken from the container.
            builder.Register(c => new BaseLandingAnimationComponent<Slot141GenericIconLandingAnimator>(Slot141Constants.RegularSpinEngines, false, new[] { 0, 1, 18, 19 }))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TelmeRia.Slot.MultiEngine.MultiEngineAnticipatorActivatorComponent>().As<AnticipatorsActivatorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<NoAdditionalPopupEventSenderComponent>().As<PopupEventSenderComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot141RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot141ScatterAnimationComponent>().As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot141FreeSpinAnimationComponent>().As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot141WheelOfFortuneComponent>().InstancePerLifetimeScope();

            // Built by hand because the minigame list comes from Slot141Constants, while the event
            // aggregator and the shared config are still taken from the container.
            builder.Register(c => new Slot141WheelOfFortuneBonus(c.Resolve<IEventAggregator>(), c.Resolve<Slot141Config>(), Slot141Constants.Minigames)).InstancePerLifetimeScope();

            builder.RegisterType<Slot141ReelsSubstituteHelper>().As<IReelsSubstituteHelper>().InstancePerLifetimeScope();
            builder.RegisterType<Slot141GameConfigIconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            builder.Register(c => new MultiEngineReelEngineComponent(true))
                .As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<CustomAnticipatorsReelSoundModelComponent>()
                .InstancePerLifetimeScope();

            // Gets the state listener from the container and a one-element string array fixed
            // here, so the constructor cannot be autowired.
            builder.Register(c => new AlternativeFreeSpinsBgSoundComponent(
                    c.Resolve<SlotStateListenerComponent>(),
                    new[] { "reels_spin_0" }))
                .InstancePerLifetimeScope();

            // AsSelf plus the interface means requests for Slot141ReelFinder and for IReelFinder
            // receive one shared instance per scope; the same holds for DefaultEngineHelper on the
            // next line.
            builder.RegisterType<Slot141ReelFinder>().AsSelf().As<IReelFinder>().InstancePerLifetimeScope();
            builder.RegisterType<DefaultEngineHelper>().AsSelf().As<IEngineHelper>().InstancePerLifetimeScope();
            builder.RegisterType<Slot141WildReelHelper>().As<IWildReelHelper>().InstancePerLifetimeScope();

            builder.RegisterType<Slot141JackpotHelper>().As<IMultiIconsJackpotHelper>().InstancePerLifetimeScope();

            // Registered without As, so this and the following components are resolved only by
            // their own concrete types.
            builder.RegisterType<Slot141MultiEngineWildReelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot141SlotSwitcher>()
              .InstancePerLifetimeScope();

            builder.RegisterType<Slot141TooltipComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot141DenominationPanelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot141WelcomeSoundComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot141MultiEngineJackpotComponent>()
                .InstancePerLifetimeScope();
        }
    }
}
