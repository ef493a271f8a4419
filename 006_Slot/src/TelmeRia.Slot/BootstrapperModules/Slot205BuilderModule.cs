using System.Collections.Generic;
using Autofac;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.RandomFeature;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.Slot.Slot151;
using TelmeRia.Slot.Slot.Slot205;
using TelmeRia.Slot.Slot.Slot205.Animations;
using TelmeRia.Slot.Slot.Slot205.Bugs;
using TelmeRia.Slot.Slot.Slot205.FreeSpin;
using TelmeRia.Slot.Slot.Slot205.Footer;
using TelmeRia.Slot.Slot.Slot205.Jackpot;
using TelmeRia.Slot.Slot.Slot205.Nudging;
using TelmeRia.Slot.Slot.Slot205.Nudging.Animation;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Slot 205's module (285 and 308 derive from it, naming their machine by SubGameId): its slot params, custom
    /// config, conditions, bet manager and footer (its event sender asks the free spins detector), its scatter and free spins animations with their landing, the nudging
    /// with its animation (a derived module replaces INudgingAnimationController), the jackpot, the free spins balance
    /// update, the scatter selector on its progressive, the info panel and tooltip, the draw order and the sounds that
    /// Slot205Builder adds, and the wheel feature (the bugs of the reels' wheels) with its data, the wheel features' detector.
    /// </summary>
    public class Slot205BuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected virtual int SubGameId => 205;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Slot205SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot205Config>(SubGameId)).AsSelf().As<ICustomGameConfig>().InstancePerLifetimeScope();
            builder.RegisterType<Slot205ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<Slot205BetManager>().AsSelf().As<GameFeatureManager>().InstancePerLifetimeScope();
            builder.RegisterType<Slot205FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FreeSpinsActivityEngineDetector>().As<IActivityFreeSpinsDetector>().InstancePerLifetimeScope();
            builder.RegisterType<Slot205FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();

            builder.Register(c => new BaseSingleLandingAnimationComponent<ConditionalLandingAnimator>(false, Slot205Constants.ScatterIconIds.ToArray())).As<ILandingAnimator>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            builder.Register(c => new LandedIconComponent(Slot205Constants.ScatterIconIds, "anim", new[] { "anticipation" })).InstancePerLifetimeScope();
            builder.Register(c => new Slot205ScatterAnimationComponent(c.Resolve<ILandingAnimator[]>())).As<ScatterAnimationComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot205FreeSpinAnimationComponent(c.Resolve<ILandingAnimator[]>())).As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot205NudgingAnimationController>().As<INudgingAnimationController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot205NudgingComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot205WheelFeatureDataComponent>().AsSelf().As<IRandomFeatureDetector<IMultiWheelFeatureItem>>().InstancePerLifetimeScope();
            builder.RegisterType<Slot205WheelFeatureComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot205JackpotHelper>().As<IBaseJackpotHelper>().InstancePerLifetimeScope();
            builder.RegisterType<Slot205JackpotComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot205FreeSpinsUpdatedBalanceComponent>().InstancePerLifetimeScope();
            builder.Register(c => new Slot205ProgressiveComponent(0)).InstancePerLifetimeScope();
            builder.RegisterType<Slot205ScatterSelectorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot205InfoPanelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot151TooltipComponent>().InstancePerLifetimeScope();

            builder.Register(c => new DefaultIconsDrawOrderComponent(new List<int>(Slot205Constants.ScatterIconIds))).InstancePerLifetimeScope();
            builder.RegisterType<WelcomeSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.Register(c => new AlternativeFreeSpinsBgSoundComponent(c.Resolve<SlotStateListenerComponent>(), "free_spins_bg")).InstancePerLifetimeScope();
        }
    }
}
