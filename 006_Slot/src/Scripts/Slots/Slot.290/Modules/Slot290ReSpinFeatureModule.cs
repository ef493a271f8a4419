/*
 * Wires the Slot290 re-spin features into an Autofac container, so that feature controllers, icon
 * processors, holders and sound players resolve as one object graph per lifetime scope. Most
 * services are shared within a scope. Some are exposed only through interfaces, and two processor
 * interfaces are wrapped by decorator chains. String-keyed named registrations connect the pieces:
 * scene holders and node scene providers are registered under names, and consumers pick them up
 * through ResolvedParameter.ForNamed using the constants in Holders and Sounds. Registration order
 * matters only for the decorators and for which feature controller wins a single resolve.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.ExternalBonusGame;
using TelmeRia.Slot.Slot.Slot280.Frame;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashJackpotStickyIcon;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons.Icon;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Components;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Controllers;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.ExpandSlot;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons.Popups;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Upgrade;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot290.Utils.Node;
using TelmeRia.Slot.Slot.Slot290.Utils.Sound;

namespace TelmeRia.Slot.Slot.Slot290.Modules
{
    using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature;
    using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Anticipation;
    using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.TriggerIcon;

    /// <summary>
    /// Module for Slot290  ReSpin features
    /// </summary>
    public class Slot290ReSpinFeatureModule : Module
    {
        /// <summary>
        /// Overridden to load all features
        /// </summary>
        /// <param name="builder">Builder</param>
        protected override void Load(ContainerBuilder builder)
        {
            // Registered as its own type only, so consumers must ask for the concrete class. As
            // with most entries here, one instance is shared by everything resolved in the same
            // lifetime scope.
            builder
                .RegisterType<Slot290JackpotBonusListenerComponent>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot290JackpotIconProcessor>()
                .As<ISlot290JackpotIconProcessor>()
                .InstancePerLifetimeScope();
            
            // Autofac wraps the registered ISlot290JackpotIconProcessor in this decorator. Anyone
            // resolving the interface gets the decorator, which receives the plain processor as
            // its inner instance.
            builder
                .RegisterDecorator<Slot290JackpotCashIconProcessorDecorator, ISlot290JackpotIconProcessor>();                
            
            // The named parameter makes Autofac hand this processor the sound player registered
            // under "CashIconsAppears". Sounds.CashIconsAppears is produced by nameof, so it
            // equals that literal.
            builder
                .RegisterType<Slot290CashIconsProcessor>()
                .As<ISlot290CashIconsProcessor>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter
                    .ForNamed<ISlot290SoundPlayer>(Sounds.CashIconsAppears));
            
            builder
                .RegisterDecorator<Slot290CashJackpotIconProcessorDecorator, ISlot290CashIconsProcessor>();
            
            builder
                .RegisterType<Slot290CashJackpotIconMergeProcessor>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot290CashIconTrigger>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot290CashIconsDataProvider>()
                .InstancePerLifetimeScope();

            // Shares the "CashIconsWin" sound player with the jackpot win effect processor.
            // Because the player is also scoped, both receive the same instance within one scope.
            builder  
                .RegisterType<Slot290CashIconsWinEffectProcessor>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<ISlot290SoundPlayer>(Sounds.CashIconsWin));

            // The closed generic holder receives the scene holder named Holders.CashIcons. This is
            // the only way to reach that holder, because its registration is exposed by name
            // alone.
            builder
                .RegisterType<Slot290IconHolder<Slot290CashIconUiControl>>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter
                    .ForNamed<Slot290PositionedItemSceneHolder>(Holders.CashIcons));

            // No lifetime is given, so each resolve builds a new controller. ExternallyOwned keeps
            // Autofac from disposing it when the scope ends, so whoever resolves it owns its
            // cleanup.
            builder
                .RegisterType<Slot290JackpotPopupController>()
                .ExternallyOwned();
            
            builder
                .RegisterType<Slot290JackpotIconsHolder>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot290JackpotOnGameFieldProvider>()
                .InstancePerLifetimeScope();
            
            builder
                .RegisterType<Slot290JackpotIconsWinEffectProcessor>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<ISlot290SoundPlayer>(Sounds.CashIconsWin));

            builder
                .RegisterType<Slot290JackpotGameFieldFeatureComparer>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot290ReSpinsSlotHolder>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot290IconFeatureProcessor>()
                .InstancePerLifetimeScope();

            // Exposed only as ISlot290IconFeatureCollector, so resolving the concrete collector
            // type fails.
            builder
                .RegisterType<Slot290ReSpinFeatureCollector>()
                .As<ISlot290IconFeatureCollector>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot290UpdateCurrentReelSetController>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot290FeatureIconLandingProcessor>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<ISlot290SoundPlayer>(Sounds.FeatureLands));

            builder
                .RegisterType<Slot290FeatureIconHolder>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter
                    .ForNamed<Slot290PositionedItemSceneHolder>(Holders.ReSpinsFeature));
            
            // The two scene holder registrations differ only in the string passed to the
            // constructor's string parameter and in their name. Named replaces the default
            // service, so a plain Slot290PositionedItemSceneHolder request finds neither of them.
            builder
                .RegisterType<Slot290PositionedItemSceneHolder>()
                .InstancePerLifetimeScope()
                .WithParameter(new TypedParameter(typeof(string), "rs_feature_trigger_holder"))
                .Named<Slot290PositionedItemSceneHolder>(Holders.ReSpinsFeature);

            builder
                .RegisterType<Slot290PositionedItemSceneHolder>()
                .InstancePerLifetimeScope()
                .WithParameter(new TypedParameter(typeof(string), "rs_cash_icons_holder"))
                .Named<Slot290PositionedItemSceneHolder>(Holders.CashIcons);

            // Four controllers share ISlot290FeatureController. Resolving
            // IEnumerable<ISlot290FeatureController> yields all four in registration order, while
            // resolving a single instance yields the last one registered, the upgrade icons
            // controller. Each controller receives its own string constructor argument.
            builder
                .RegisterType<Slot290CashIconsFeatureController>()
                .InstancePerLifetimeScope()
                .WithParameter(new TypedParameter(typeof(string), "Payouts"))
                .As<ISlot290FeatureController>();

            builder
                .RegisterType<Slot290ExpandSlotFeatureController>()
                .InstancePerLifetimeScope()
                .WithParameter(new TypedParameter(typeof(string), "ExpandSlot"))
                .As<ISlot290FeatureController>();

            // The launch controller named "FooterBlock" must be registered in the container under
            // that name. Otherwise resolving this controller cannot satisfy that parameter.
            builder
                .RegisterType<Slot290JackpotBonusFeatureController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IExternalBonusGameMachineLaunchController>("FooterBlock"))
                .WithParameter(new TypedParameter(typeof(string), "JackpotWheelBonus"))
                .As<ISlot290FeatureController>();

            // Likewise, a Slot280PositionedItemController must be registered under the name
            // "ReSpinTrigger" for this controller to resolve.
            builder
                .RegisterType<Slot290UpgradeIconsFeatureController>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<Slot280PositionedItemController>("ReSpinTrigger"))
                .WithParameter(new TypedParameter(typeof(string), "UpgradeIcons"))
                .As<ISlot290FeatureController>();

            builder
                .RegisterType<Slot290FeatureIconStickyProcessor>()
                .As<ISlot290FeatureIconProcessor>()
                .InstancePerLifetimeScope();

            // Decorators apply in registration order, so the final chain has the cash icon trigger
            // decorator outermost, the cash sticky decorator in the middle and the sticky
            // processor innermost. Swapping these two registrations swaps their nesting.
            builder
                .RegisterDecorator<Slot290CashStickyIconFeatureIconProcessorDecorator, ISlot290FeatureIconProcessor>();
            
            builder
                .RegisterDecorator<Slot290CashIconTriggerFeatureIconProcessorDecorator, ISlot290FeatureIconProcessor>();

                // Each sound cue is a pair: a node scene provider built with a scene string and
                // registered under a name, then a sound player that pulls the provider of the same
                // name. Named lookups happen at resolve time, so the order of the pairs within
                // this method does not matter.
                builder
                .RegisterType<Slot290NodeSceneProvider>()
                .InstancePerLifetimeScope()
                .WithParameter(new TypedParameter(typeof(string), "rs_special_icons_lands"))
                .Named<ISlot290NodeSceneProvider>("FeatureLands");

            builder
                .RegisterType<Slot290SoundPlayer>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<ISlot290NodeSceneProvider>("FeatureLands"))
                .Named<ISlot290SoundPlayer>("FeatureLands");

            builder
                .RegisterType<Slot290NodeSceneProvider>()
                .InstancePerLifetimeScope()
                .WithParameter(new TypedParameter(typeof(string), "rs_scatter_prize_appears"))
                .Named<ISlot290NodeSceneProvider>("CashIconsAppears");

            builder
                .RegisterType<Slot290SoundPlayer>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<ISlot290NodeSceneProvider>("CashIconsAppears"))
                .Named<ISlot290SoundPlayer>("CashIconsAppears");

            builder
                .RegisterType<Slot290NodeSceneProvider>()
                .InstancePerLifetimeScope()
                .WithParameter(new TypedParameter(typeof(string), "rs_prize_win"))
                .Named<ISlot290NodeSceneProvider>("CashIconsWin");

            builder
                .RegisterType<Slot290SoundPlayer>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<ISlot290NodeSceneProvider>("CashIconsWin"))
                .Named<ISlot290SoundPlayer>("CashIconsWin");
        }

        /// <summary>
        /// Keys the two scene holder registrations. nameof makes each value equal its own
        /// identifier; for example, ReSpinsFeature is "ReSpinsFeature".
        /// </summary>
        private static class Holders
        {
            public const string ReSpinsFeature = nameof(ReSpinsFeature);

            public const string CashIcons = nameof(CashIcons);
        }

        /// <summary>
        /// Keys the sound players. The provider and player registrations above repeat these values
        /// as string literals. Renaming a constant without changing the matching literals breaks
        /// every ForNamed lookup that uses the constant.
        /// </summary>
        private static class Sounds
        {
            public const string FeatureLands = nameof(FeatureLands);

            public const string CashIconsAppears = nameof(CashIconsAppears);

            public const string CashIconsWin = nameof(CashIconsWin);
        }
    }
}
