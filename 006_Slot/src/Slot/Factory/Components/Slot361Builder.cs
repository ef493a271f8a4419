/*
 * Assembles slot 361's components through a generic builder whose module type must derive from
 * Slot361MaasBuilderModule, with a non-generic subclass that fixes it to that module. The method
 * strips three shared base components. It adds popups, landing, draw order and a MAAS animated
 * reel engine. It also adds slot-specific cash icon, progression, frame, coins, fortune, wild
 * anticipation and win accumulation components, then applies the MAAS configuration. Jackpot
 * components are registered in a separate chain afterwards.
 */
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine.Maas;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Component;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using TelmeRia.Slot.Slot.Slot361.Anticipation;
using TelmeRia.Slot.Slot.Slot361.CashIcons;
using TelmeRia.Slot.Slot.Slot361.FakeReels;
using TelmeRia.Slot.Slot.Slot361.Footer;
using TelmeRia.Slot.Slot.Slot361.GoodFortune;
using TelmeRia.Slot.Slot.Slot361.KnightFrame;
using TelmeRia.Slot.Slot.Slot361.Module;
using TelmeRia.Slot.Slot.Slot361.Progression;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// Non-generic entry point; the component wiring is in the generic class below.
    /// </summary>
    public class Slot361Builder : Slot361Builder<Slot361MaasBuilderModule>
    {
        public Slot361Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }

    /// <summary>
    /// The new() constraint lets a derived builder pass its own module type while inheriting this
    /// component list.
    /// </summary>
    public class Slot361Builder<T> : MultiEngineGameStateMachineIocBuilder<T>
        where T : Slot361MaasBuilderModule, new()
    {
        public Slot361Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        //override adding
        protected override void AddComponentsInternal()
        {
            // Base defaults go first, so the three removals below act on them.
            base.AddComponentsInternal();

            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<StartBonusComponent>()
                ;

            // For mystery icons, this slot's before-spin updater is paired with slot 355's
            // after-spin updater. ConfigureMaasComponents ends this chain, so it runs before the
            // jackpot components of the next statement are added. This is the opposite of the 354
            // builder, which configures MAAS after its jackpots.
            Bootstrapper
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<LandedIconComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .AddComponent<MultiEngineIconsDrawOrderComponent>()
                .AddComponent<AfterStopDelayComponent>()

                .AddComponent<Slot361TotalWinAnimationComponent>()
                .AddComponent<MaasAnimMultiReelEngineComponent>()
                .AddComponent<StartSlotComponent>()

                .AddComponent<DynamicStartSlotTooltipComponent>()

                .AddComponent<Slot361CashIconsComponent>()
                .AddComponent<Slot361MysteryIconUpdateBeforeSpinComponent>()
                .AddComponent<Slot355MysteryIconUpdateAfterSpinComponent>()
                .AddComponent<Slot361ProgressionComponent>()
                .AddComponent<Slot361KnightFrameComponent>()
                .AddComponent<Slot361CoinsComponent>()
                .AddComponent<CustomFreeSpinsIndicatorComponent>()
                .AddComponent<AlternativeAutoSpinsSoundComponent>()
                .AddComponent<ConditionalWelcomeSoundComponent>()
                .AddComponent<Slot361GoodFortuneComponent>()
                .AddComponent<Slot361WildAnticipationInitComponent>()
                .AddComponent<Slot361WinAccumulationComponent>()
                .ConfigureMaasComponents();

            // Registered after the MAAS configuration call, using the same three jackpot steps as
            // the 354 and 356 builders.
            Bootstrapper
                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot361MegaJackpot");
        }
    }

}
