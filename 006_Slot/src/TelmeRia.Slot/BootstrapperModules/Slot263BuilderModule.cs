/*
 * Registers slot 263's single-engine components on the dynamic game state machine base module. The
 * config is loaded once per scope by the fixed MachineId and is also served as the landing-icon,
 * jackpot and wheel config interfaces. The two landing components take the distinct icons of its
 * LandingIcons map. The jackpot, wheel and footer pieces are plain type registrations, one
 * instance per scope.
 */
using System.Linq;
using Autofac;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot263;
using TelmeRia.Slot.Slot.Slot263.Footer;
using TelmeRia.Slot.Slot.Slot263.Jackpot;
using TelmeRia.Slot.Slot.Slot263.Scatter;
using TelmeRia.Slot.Slot.Slot263.Wheel;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The scope of slot 263 (one reel engine): its config, params, conditions, footer (locked while the wheel turns),
    /// jackpot panel, wheel and its anticipation, backgrounds and sounds.
    /// </summary>
    public class Slot263BuilderModule : DynamicGameStateMachineBuilderModule
    {
        /// <summary>
        /// This fixed id goes to LoadCustomConfig, so the module loads slot 263's config whatever
        /// id the current slot id storage holds.
        /// </summary>
        private const int MachineId = 263;

        protected override void Load(ContainerBuilder builder)
        {
            // Base registrations come first, so entries here win single resolves of any service
            // both register.
            base.Load(builder);

            // One registration, so the concrete config and all three interfaces resolve to the
            // same per-scope object.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot263Config>(MachineId))
                .AsSelf()
                .As<ILandingIconsConfig>()
                .As<ISlot263JackpotConfig>()
                .As<IWheelOfFortuneConfig>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot263SlotParams>().As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.RegisterType<Slot263ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();

            builder.RegisterType<FooterLockerBridge>().InstancePerLifetimeScope();
            builder.RegisterType<Slot263FooterComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            // The landing icon list is every value list in LandingIcons flattened and
            // deduplicated. For example, lists [5, 7] and [7, 9] give [5, 7, 9]; which key an icon
            // came under is lost.
            builder.Register(c => new LandedIconComponent(
                    c.Resolve<ILandingIconsConfig>().LandingIcons.SelectMany(kvp => kvp.Value).Distinct().ToList(),
                    "anim"))
                .InstancePerLifetimeScope();
            // The same flattened, distinct icons are built here again as an array, so both landing
            // components see one icon set.
            builder.Register(c => new BaseSingleLandingAnimationComponent<BaseLandingAnimator>(false,
                    c.Resolve<ILandingIconsConfig>().LandingIcons.SelectMany(kvp => kvp.Value).Distinct().ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot263JackpotController>().As<ISlot263JackpotController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot263JackpotComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot263WheelAnimationsController>().As<ISlot263WheelAnimationsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot263WheelAnticipationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot263WheelComponent>().InstancePerLifetimeScope();

            // The background's node and state names are slot 238's (guess).
            builder.Register(c => new CustomBackgroundComponent("bg", "default", "fs")).InstancePerLifetimeScope();
            builder.RegisterType<ConditionalWelcomeSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AutoSpinsFreeSpinsSoundComponent>().InstancePerLifetimeScope();
        }
    }
}
