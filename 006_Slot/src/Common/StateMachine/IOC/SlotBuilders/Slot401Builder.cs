/*
 * Builds the multi-engine component list for Slot401. After the base defaults and three removals,
 * one chain adds popups, background, win and free-spin display, sound, landing, a sticky-icon draw
 * order, fake reel recovery, Slot355 mystery icon updates, mode switching and anticipation, ending
 * with ConfigureMaasComponents. Jackpots with the "Slot401ItsABearJackpot" social key follow. Fast
 * spin is registered last, gated on Slot401_ItsABearTime.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory.Components;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot401.Module;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using TelmeRia.Slot.Slot.Slot401.Components;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot401Builder : MultiEngineGameStateMachineIocBuilder<Slot401MaasBuilderModule>
    {
        public Slot401Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
        protected override void AddComponentsInternal()
        {
            // Runs first so the removals and additions below apply to the default list.
            base.AddComponentsInternal();

            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<StartBonusComponent>();

            Bootstrapper
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<Slot401CustomBackgroundComponent>()
                .AddComponent<TotalWinAnimationComponentNew>()
                .AddComponent<CustomFreeSpinsIndicatorComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()

                .AddComponent<LandedIconComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .AddComponent<MultiEngineStickyIconsDrawOrderComponent>()
                .AddComponent<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>()
                .AddComponent<Slot355MysteryIconUpdateAfterSpinComponent>()
                .AddComponent<Slot355MysteryIconUpdateBeforeSpinComponent>()
                .AddComponent<MultiModeSwitcherInitComponent>()
                .AddComponent<AnticipationComponent>()
                .ConfigureMaasComponents();

            Bootstrapper
                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot401ItsABearJackpot");

            Bootstrapper
                .AddDefaultFastSpinComponents(FeatureType.Slot401_ItsABearTime);
        }
    }
}
