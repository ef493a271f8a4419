/*
 * Assembles the Slot340 game's components on the multi-engine state machine builder with
 * Slot340BuilderModule. After the base registers its defaults, the common wild activator and the
 * anticipators activator are removed. The chain then adds shared popup and landing components,
 * reused Slot311 fake-reel components, Slot340 anticipation, cash icon and tooltip components,
 * sounds, and the jackpot groups.
 */
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.Slot.Slot340.Anticipation;
using TelmeRia.Slot.Slot.Slot340.CashIcons;
using TelmeRia.Slot.Slot.Slot340.Tooltips;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.OutOfcoins;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot340Builder : MultiEngineGameStateMachineIocBuilder<Slot340BuilderModule>
    {
        public Slot340Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }


        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // Both removals come after the base call so that they act on its registrations. The
            // anticipators activator is removed here, while Slot340AnticipationComponent is added
            // in the chain below.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>();

            // AddSocialJackpotComponents is called twice, once with "Slot340MegaJackpot" and once
            // with "Slot340SuperJackpot", so two social jackpot groups are requested after the
            // common ones.
            Bootstrapper
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()

                .AddComponent<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>()
                .AddComponent<Slot311FakeReelsInitGameUpdateComponent>()
                .AddComponent<Slot340AnticipationComponent>()
                .AddComponent<Slot340DynamicCashIconsComponent>()
                .AddComponent<Slot340JackpotTooltipComponent>()
                .AddComponent<Slot340WelcomeTooltipComponent>()
                .AddComponent<StartSlotComponent>()

                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<ConditionalWelcomeSoundComponent>()
                .AddComponent<RandomSlotSoundsComponent>()

                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot340MegaJackpot")
                .AddSocialJackpotComponents("Slot340SuperJackpot");
        }

        
    }
}
