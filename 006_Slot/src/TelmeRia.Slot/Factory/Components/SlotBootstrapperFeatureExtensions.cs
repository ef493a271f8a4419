using TelmeRia.Shared.Slot.BuyBonus.Button;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Component;
using TelmeRia.Shared.Slot.FastSpin.Components;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule;
using TelmeRia.Shared.Slot.Components.Route;
using TelmeRia.Shared.Slot.Components.Sku;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// The sets of components that the machines' builders add together: the jackpot panel's, the social jackpot's
    /// (those of one social jackpot are registered under its name), the fast spin's and the buy bonus button's (only where
    /// the machine's feature is on) and the Maas machines' listeners.
    /// </summary>
    public static class SlotBootstrapperFeatureExtensions
    {
        public static SlotBootstrapper AddDefaultJackpotComponents(this SlotBootstrapper bootstrapper)
        {
            return bootstrapper
                .AddComponent<JackpotPanelBetUpdateComponent>();
        }

        /// <summary>The social jackpot panel's common parts are services (SocialJackpotPanelCommonModule): no component of its own.</summary>
        public static SlotBootstrapper AddCommonSocialJackpotComponents(this SlotBootstrapper bootstrapper)
        {
            return bootstrapper;
        }

        public static SlotBootstrapper AddSocialJackpotComponents(this SlotBootstrapper bootstrapper, string socialJackpotDependencyConstant)
        {
            return bootstrapper
                .AddNamedComponent<SocialJackpotAnotherPlayerWinComponent>(socialJackpotDependencyConstant)
                .AddNamedComponent<SocialJackpotBetUpdateComponent>(socialJackpotDependencyConstant)
                .AddNamedComponent<SocialJackpotPanelUpdateRangesInitComponent>(socialJackpotDependencyConstant)
                .AddNamedComponent<SocialJackpotTickingLifetimeComponent>(socialJackpotDependencyConstant);
        }

        /// <summary>The social jackpot's components, added under one name by a base builder, under another name (a machine built on another's base).</summary>
        public static SlotBootstrapper ReplaceSocialJackpotComponentsWithDifferentName(this SlotBootstrapper bootstrapper,
            string socialJackpotDependencyConstant, string newSocialJackpotDependencyConstant)
        {
            return bootstrapper
                .ReplaceNamedComponent<SocialJackpotAnotherPlayerWinComponent, SocialJackpotAnotherPlayerWinComponent>(socialJackpotDependencyConstant, newSocialJackpotDependencyConstant)
                .ReplaceNamedComponent<SocialJackpotBetUpdateComponent, SocialJackpotBetUpdateComponent>(socialJackpotDependencyConstant, newSocialJackpotDependencyConstant)
                .ReplaceNamedComponent<SocialJackpotPanelUpdateRangesInitComponent, SocialJackpotPanelUpdateRangesInitComponent>(socialJackpotDependencyConstant, newSocialJackpotDependencyConstant)
                .ReplaceNamedComponent<SocialJackpotTickingLifetimeComponent, SocialJackpotTickingLifetimeComponent>(socialJackpotDependencyConstant, newSocialJackpotDependencyConstant);
        }

        public static SlotBootstrapper AddDefaultFastSpinComponents(this SlotBootstrapper bootstrapper, FeatureType featureType)
        {
            bootstrapper
                .BuildComponentRegistration<DefaultFastSpinButtonVisibilityComponent>()
                .AvailableWithSegmentCondition(checker => checker.IsEnabled(featureType))
                .BuildRegistration();

            bootstrapper
                .BuildComponentRegistration<DefaultFastSpinButtonAnimationComponent>()
                .AvailableWithSegmentCondition(checker => checker.IsEnabled(featureType))
                .BuildRegistration();

            bootstrapper
                .BuildComponentRegistration<DefaultFastSpinSpinLogicComponent>()
                .AvailableWithSegmentCondition(checker => checker.IsEnabled(featureType))
                .BuildRegistration();

            return bootstrapper
                .BuildComponentRegistration<DefaultFastSpinIdlingComponent>()
                .AvailableWithSegmentCondition(checker => checker.IsEnabled(featureType))
                .BuildRegistration();
        }

        /// <summary>The buy bonus button's components (its availability in Idle, its visibility), where the machine's buy bonus feature is on.</summary>
        public static SlotBootstrapper AddBuyBonusComponents(this SlotBootstrapper bootstrapper, FeatureType featureType)
        {
            bootstrapper
                .BuildComponentRegistration<BuyBonusButtonAvailabilityComponent>()
                .AvailableWithSegmentCondition(checker => checker.IsEnabled(featureType))
                .BuildRegistration();

            return bootstrapper
                .BuildComponentRegistration<DefaultBuyBonusButtonVisibilityComponent>()
                .AvailableWithSegmentCondition(checker => checker.IsEnabled(featureType))
                .BuildRegistration();
        }

        public static SlotBootstrapper ConfigureMaasComponents(this SlotBootstrapper bootstrapper)
        {
            return bootstrapper
                .AddComponent<MaasRouteChangeEventListenerComponent>()
                .AddComponent<MaasPowerPlaySkuFeatureListenerComponent>();
        }
    }
}
