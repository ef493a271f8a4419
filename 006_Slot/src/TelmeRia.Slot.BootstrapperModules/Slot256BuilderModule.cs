/*
 * Registers slot 256's services into each lifetime scope after the base state-machine
 * registrations, so any service registered again here becomes the default for single resolves. The
 * custom config, loaded once per scope for MachineId, feeds the landing icon lists, the
 * anticipation calculator and controller, and the reel anticipator factory. Slot256BetManager is
 * shared between the feature bet and the anticipation controller, and anticipation is registered
 * last through RegisterAnticipation.
 */
using System.Linq;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Slot.Slot256;
using TelmeRia.Slot.Slot.Slot256.Anticipation;
using TelmeRia.Slot.Slot.Slot256.CashIcon;
using TelmeRia.Slot.Slot.Slot256.Conditions;
using TelmeRia.Slot.Slot.Slot256.Config;
using TelmeRia.Slot.Slot.Slot256.FeatureBet;
using TelmeRia.Slot.Slot.Slot256.Jackpot;
using TelmeRia.Slot.Slot.Slot256.SlotEventSenders;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// The scope of slot 256 and its family (337): config, params, cash icons, feature bet, jackpot panel,
    /// substitute wilds, landing animations, footer event sender and conditions (what Slot256Builder adds).
    /// </summary>
    public class Slot256BuilderModule : DynamicGameStateMachineBuilderModule
    {
        /// <summary>
        /// Virtual so that a family member's subclass reads its own custom config; only the config
        /// load below uses it.
        /// </summary>
        protected virtual int MachineId => 256;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // the footer with the free spins' total win that TotalWinAnimationComponentNew reads
            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            // One config instance per scope serves as Slot256Config, as ILandingIconsConfig and as
            // the cash icons config, so every consumer below sees the same loaded data.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot256Config>(MachineId))
                .AsSelf()
                .As<ILandingIconsConfig>()
                .As<TelmeRia.Shared.Slot.Components.CashIcons.IMappedPaytableCashIconsConfig>()
                .InstancePerLifetimeScope();
            // Slot256SlotParams supplies the ScatterIcons that the reel anticipator factory reads.
            builder.RegisterType<Slot256SlotParams>()
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot256ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<Slot256FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot256CashIconController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot256CashIconComponent>().InstancePerLifetimeScope();

            // Registered under three types but built once per scope, so the feature bet
            // components, game feature manager consumers and the anticipation controller share one
            // bet manager. The anticipation controller resolves Slot256BetManager directly.
            builder.RegisterType<Slot256BetManager>().AsSelf().As<TelmeRia.Slot.Components.FeatureBet.FeatureBetFeatureManager>().As<TelmeRia.Shared.Managers.GameFeatureManager>().InstancePerLifetimeScope();
            builder.RegisterType<Slot256FeatureBetController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot256FeatureBetComponent>().InstancePerLifetimeScope();

            // Resolving the type itself or IJackpotDataProvider gives the same instance within a
            // scope.
            builder.RegisterType<Slot256JackpotDataProviderComponent>().As<IJackpotDataProvider>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<JackpotPanel<DefaultJackpotPanelItem>>().As<IJackpotPanel<DefaultJackpotPanelItem>>().InstancePerLifetimeScope();
            builder.RegisterType<Slot256JackpotComponent>().InstancePerLifetimeScope();
            builder.RegisterType<JackpotTooltipComponent>().InstancePerLifetimeScope();

            // Named, so it stays out of plain ISlotActionProvider resolves; the parameter below
            // hands it to the substitute wild component, and the two names must match.
            builder.RegisterType<Slot256SubstituteWildActionProvider>().Named<ISlotActionProvider>("SubstituteWild").InstancePerLifetimeScope();
            builder.RegisterType<Slot256SubstituteWildComponent>()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>("SubstituteWild"))
                .InstancePerLifetimeScope();

            builder.RegisterType<CustomBackgroundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            // The config's LandingIcons values are flattened and de-duplicated: a key holding [3,
            // 5] and another holding [5, 7] give [3, 5, 7]. The animator takes an array and
            // LandedIconComponent below a list, each computed on its own from the same config.
            builder.Register(c => new BaseSingleLandingAnimationComponent<BaseLandingAnimator>(
                    false,
                    c.Resolve<ILandingIconsConfig>().LandingIcons.SelectMany(kvp => kvp.Value).Distinct().ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
            builder.Register(c => new LandedIconComponent(
                    c.Resolve<ILandingIconsConfig>().LandingIcons.SelectMany(kvp => kvp.Value).Distinct().ToList(),
                    "anim",
                    "anticipation"))
                .InstancePerLifetimeScope();

            builder.RegisterType<TotalWinAnimationComponentNew>().InstancePerLifetimeScope();
            builder.RegisterType<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<AlternativeFreeSpinsBgSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<OutOfCoinsComponent>().InstancePerLifetimeScope();
            // PaytableModule's registrations are added to this same builder.
            builder.RegisterModule<PaytableModule>();
            // The anticipation registrations resolve the Slot256Config and Slot256BetManager
            // registered above.
            RegisterAnticipation(builder);
        }

        // The anticipation (as the sibling modules register it): the feature bet gates it, a wild on the reels
        // must be found first, then the config's anticipation icons; scatter and cash icons pick the reel's effects.
        private static void RegisterAnticipation(ContainerBuilder builder)
        {
            builder.RegisterModule<AnticipationModule>();
            // Two separate ContinuousCalculator objects are built from the same calculator config
            // rather than one shared instance; the wild icon ids passed in are the keys of the
            // config's substitute map.
            builder.Register(c =>
                {
                    var config = c.Resolve<Slot256Config>();
                    return new Slot256AnticipationCalculator(
                        new ContinuousCalculator(config.AnticipationCalculatorConfig),
                        new ContinuousCalculator(config.AnticipationCalculatorConfig),
                        config.WildIconsSubstituteMap.Keys.ToList());
                })
                .As<IAnticipatorCalculator>()
                .InstancePerLifetimeScope();
            // Takes the config's anticipation icon ids, the calculator registered just above and
            // the scope's shared bet manager.
            builder.Register(c => new Slot256AnticipationController(
                    c.Resolve<Slot256Config>().AnticipationIconIds,
                    c.Resolve<IAnticipatorCalculator>(),
                    c.Resolve<IAnticipationProvider>(),
                    c.Resolve<Slot256BetManager>()))
                .As<IAnticipationController>()
                .InstancePerLifetimeScope();
            // Constructor parameters are matched by name here, so renaming scatterIconIds,
            // cashIconIds or config in the factory's constructor stops these values from being
            // supplied. The sound model is the one registered under the RegularSounds key.
            builder.RegisterType<Slot256ReelAnticipatorFactory>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .WithParameter((p, c) => p.Name == "scatterIconIds",
                    (p, c) => c.Resolve<IGraphicsSlotParams>().ScatterIcons.Select(i => i.IconIndex).ToList())
                .WithParameter((p, c) => p.Name == "cashIconIds", (p, c) => c.Resolve<Slot256Config>().CashIconIds)
                .WithParameter((p, c) => p.Name == "config", (p, c) => c.Resolve<Slot256Config>().AnticipationConfig)
                .As<TelmeRia.Shared.Slot.Anticipation.ReelAnticipator.IReelAnticipatorFactory>()
                .InstancePerLifetimeScope();
        }
    }
}
