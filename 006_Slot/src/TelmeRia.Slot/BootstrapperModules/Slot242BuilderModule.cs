/*
 * Registers with Autofac the services of one slot scope, after the base
 * MultiEngineComponentsBuilderModule has registered its own. Load reads two custom configs for the
 * current slot id and builds slot params, engine, footer, sound and landing components from them.
 * It then calls three helpers, for the respins state machine, the sticky pig respins and the
 * jackpots. Most registrations are one instance per lifetime scope, so components in a scope share
 * the configs, the pig controller and the state machine adapter.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Shared.Slot.RespinsSlot.ExtraWin;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using TelmeRia.Slot.SlotCommon.Slot237;
using TelmeRia.Slot.SlotCommon.Slot242;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Footer;
using TelmeRia.Slot.Slot.Slot137.Respins;
using TelmeRia.Slot.Slot.Slot237;
using TelmeRia.Slot.Slot.Slot237.Jackpot;
using TelmeRia.Slot.Slot.Slot237.KeyIndicator;
using TelmeRia.Slot.Slot.Slot178.Animation;
using TelmeRia.Slot.Slot.Slot237.Progress.Replace;
using TelmeRia.Slot.Slot.Slot237.ProgressiveChests;
using TelmeRia.Slot.Slot.Slot242;
using TelmeRia.Slot.Slot.Slot242.Animations;
using TelmeRia.Slot.Slot.Slot242.CashIcons;
using TelmeRia.Slot.Slot.Slot242.Footer;
using TelmeRia.Slot.Slot.Slot242.IconEnumerator;
using TelmeRia.Slot.Slot.Slot242.Jackpot;
using TelmeRia.Slot.Slot.Slot242.PigProcessors;
using TelmeRia.Slot.Slot.Slot242.Popups;
using TelmeRia.Slot.Slot.Slot242.Sticky;
using Slots.Common.Utils;
using IGameStateMachine = TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse>;
using IGenericGameStateMachine = TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse>;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The module of slot 242 (and of 266, whose builder is 242's): its config, slot params and engines, the respins
    /// state machine, the pigs that stick in the respins, and 237's chests, keys and jackpots that it shows (their
    /// settings, a Slot237Config, come from the same custom config).
    /// </summary>
    public class Slot242BuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Runs first, so any service registered again below overrides the base's registration
            // for a single resolve, because Autofac returns the last registration.
            base.Load(builder);

            // The slot id comes from ICurrentSlotIdStorage at first resolve rather than a fixed
            // 242, so another slot using this module loads its own config. One instance serves as
            // both Slot242Config and IJackpotConfig.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot242Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .AsSelf()
                .As<IJackpotConfig>()
                .InstancePerLifetimeScope();
            // Loaded for the same slot id. One Slot237Config instance backs both 237 config
            // interfaces and the direct resolves for good fortune and jackpot ids.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot237Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .AsSelf()
                .As<ISlot237KeyIndicatorConfig>()
                .As<ISlot237ChestConfig>()
                .InstancePerLifetimeScope();
            builder.Register(c => PostConstructionFactory.Create(() => new Slot242SlotParams(c.Resolve<Slot242Config>())))
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            builder.Register(c => new MultiEngineDefaultReelEngineComponent(0)).InstancePerLifetimeScope();
            // These replacements are registered only under the base type named in As, not as
            // themselves, so consumers must resolve the base type.
            builder.RegisterType<Slot242IconEnumeratorComponent>().As<IconEnumeratorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot242BonusAnimationComponent>().As<BonusAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot137FooterComponent<Slot242Footer>>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot242FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot242TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<FooterUnlockOnIdleComponent>().InstancePerLifetimeScope();

            RegisterStateMachine(builder);
            RegisterRespins(builder);
            RegisterJackpots(builder);

            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<WelcomeSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            // Both landing registrations read Regular.BankPigIcons, so the landing animation and
            // the "anim" of landed icons cover the same pig icons. ToArray is used because this
            // constructor takes an array.
            builder.Register(c => new BaseSingleLandingAnimationComponent<BaseLandingAnimator>(false, c.Resolve<Slot242Config>().Regular.BankPigIcons.ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
            builder.Register(c => new LandedIconComponent(c.Resolve<Slot242Config>().Regular.BankPigIcons, "anim"))
                .InstancePerLifetimeScope();
            // Good fortune settings come from Slot237Config, and both Resolve calls return the
            // scope's one instance.
            builder.Register(c => new Slot242GoodFortuneComponent(c.Resolve<Slot237Config>().GoodFortuneProbability,
                    c.Resolve<Slot237Config>().GoodFortuneMinimalWinMultiplier))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Autofac keeps every IStateMachineBehavior registration. A collection resolve gets these
        /// three in registration order, while a single resolve gets only the last.
        /// </summary>
        private static void RegisterStateMachine(ContainerBuilder builder)
        {
            builder.RegisterType<ReSpinGameStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinExtraWinStateMachineBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            builder.RegisterType<RespinFreeSpinEndOverlapBehavior<SpinResponse>>().As<IStateMachineBehavior>().InstancePerLifetimeScope();
            // One adapter instance per scope answers both the GameStateMachine-namespace alias and
            // IRespinsStateMachine. It is not registered as the generic-namespace interface that
            // the jackpot component resolves.
            builder.RegisterType<RespinsGenericGameStateMachineAdapter<SpinResponse>>()
                .As<IGameStateMachine>()
                .As<IRespinsStateMachine<SpinResponse>>()
                .InstancePerLifetimeScope();
        }

        private static void RegisterRespins(ContainerBuilder builder)
        {
            // No lifetime is set, so each resolve builds a new ActionLauncher. ExternallyOwned
            // keeps Autofac from disposing it, so whoever resolves it owns it.
            builder.RegisterType<ActionLauncher>().ExternallyOwned();
            builder.RegisterType<Slot242PigProcessorController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot242StickyProcessor>().AsSelf().As<ISlot242StickyProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot242StickyIconComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot242SlotSwitcherComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot242PopupController>().As<ISlot242PopupController>().InstancePerLifetimeScope();

            // One panel instance serves both its class and ISlot137RespinCounterPanel. The delay
            // comes from the respins section of Slot242Config.
            builder.Register(c => new Slot137RespinCounterPanelComponent(new Slot137RespinCounterNameConvention(), c.Resolve<Slot242Config>().Respins.RespinCounterUpdateDelay))
                .As<Slot137RespinCounterPanelComponent, ISlot137RespinCounterPanel>()
                .InstancePerLifetimeScope();
            // The icon set is AllPigs of the scope's shared pig controller, so resolving this
            // component builds that controller first. Values come from a new
            // Slot242IconsValueProvider, not from the container.
            builder.Register(c => new Slot137IconsCashComponent(new Slot242IconsValueProvider(),
                    c.Resolve<Slot242PigProcessorController>().AllPigs,
                    c.Resolve<Slot242Config>().Regular.RegularEngineIndex))
                .InstancePerLifetimeScope();
        }

        private static void RegisterJackpots(ContainerBuilder builder)
        {
            builder.RegisterType<Slot242JackpotTooltipComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot242SuperJackpotComponent>().InstancePerLifetimeScope();
            // Progressive ids come from Slot237Config, but IJackpotConfig resolves to the
            // Slot242Config instance. The component therefore pairs 237's ids with 242's jackpot
            // config.
            builder.Register(c => new Slot237JackpotComponent(c.Resolve<Slot237Config>().JackpotProgressiveIds,
                    c.Resolve<IJackpotConfig>(), c.Resolve<IGenericGameStateMachine>()))
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot237IconReplaceRule>().As<IIconReplaceRule>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237ProgressiveChestComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237KeyProgressionIndicatorComponent>().InstancePerLifetimeScope();
        }
    }
}
