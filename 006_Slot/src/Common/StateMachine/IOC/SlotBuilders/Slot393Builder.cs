/*
 * Builds the multi-engine component list for Slot393, reusing many Slot367 components with
 * Slot393MaasBuilderModule. After the base defaults and three removals, a single chain adds the
 * reel engine, popups, the Slot367 landing animator variant, anticipation, mode switching,
 * background, win and free-spin display, sound and jackpots. It ends with ConfigureMaasComponents.
 * No fast spin components are added in this builder.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot367.Components;
using TelmeRia.Slot.Slot.Slot367.Landing;
using TelmeRia.Slot.Slot.Slot367.Module;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// The module type is written with its full namespace, since there is no using directive for
    /// TelmeRia.Slot.Slot.Slot393.
    /// </summary>
    public class Slot393Builder : MultiEngineGameStateMachineIocBuilder<TelmeRia.Slot.Slot.Slot393.Slot393MaasBuilderModule>
    {
        public Slot393Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<StartBonusComponent>();

            Bootstrapper
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<StartSlotComponent>()
                .AddComponent<LandedIconComponent>()
                .InsertAfter<Slot367CompositeLandingAnimatorComponentWithoutDelay, LandedIconComponent>()
                .AddComponent<InfoTooltipComponent>()
                .AddComponent<AnticipationComponent>()
                .AddComponent<MultiEngineIconsDrawOrderComponent>()
                .AddComponent<MultiModeSwitcherInitComponent>()
                .AddComponent<Slot367CustomBackgroundComponent>()
                .AddComponent<TotalWinAnimationComponentNew>()
                .AddComponent<CustomFreeSpinsIndicatorComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot393MegaJackpot")
                .ConfigureMaasComponents();
        }
    }
}
