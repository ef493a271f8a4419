/*
 * Builds the Slot343 game's component set. The component choice lives in the abstract generic
 * Slot343Builder<TModule>, and the concrete Slot343Builder closes it with Slot343BuilderModule, so
 * any module derived from that type with a parameterless constructor could reuse the same setup.
 * The override calls the base, removes four default components and positions one with InsertAfter.
 * It then appends reel engine, draw-order, landing, anticipation and popup components, reused
 * Slot283, Slot287, Slot290, Slot308 and Slot333 components, Slot343 progress, event and
 * jackpot-animation components, and the jackpot groups.
 */
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot283;
using TelmeRia.Slot.Slot.Slot287.FreeSpins;
using TelmeRia.Slot.Slot.Slot333;
using TelmeRia.Slot.Slot.Slot333.Sounds;
using TelmeRia.Slot.Slot.Slot290.Jackpot.Component;
using TelmeRia.Slot.Slot.Slot308.Background;
using TelmeRia.Slot.Slot.Slot343;
using TelmeRia.Slot.Slot.Slot343.Jackpot;
using TelmeRia.Slot.Slot.Slot343.Progress;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// The concrete builder adds nothing of its own; it only fixes the module type for the generic
    /// base below.
    /// </summary>
    public class Slot343Builder : Slot343Builder<Slot343BuilderModule>
    {
        public Slot343Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }

    public abstract class Slot343Builder<TModule> : MultiEngineGameStateMachineIocBuilder<TModule> where TModule : Slot343BuilderModule, new()
    {
        public Slot343Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // Four defaults are dropped after the base call. One of them is
            // PopupEventSenderComponent, which none of the other builders remove, and
            // Slot343EventSenderComponent is added further down.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<PopupEventSenderComponent>()
                .RemoveComponent<StartBonusComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>();

            // InsertAfter positions ScaleComponent relative to LandedIconComponent instead of
            // appending it, and it runs before the AddComponent chain below.
            Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>()
            ;

            // The chain includes two caching components, one for social jackpot bonus data and one
            // for bet info. These sit alongside the Slot290 win listener and the Slot343 win
            // animation, before the jackpot helpers with the "Slot343SuperJackpot" key.
            Bootstrapper
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<Slot333MultiEngineIconsDrawOrderComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<AnticipationComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<Slot287FreeSpinsPanelComponent>()
                .AddComponent<Slot283InfoTooltipComponent>()
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<Slot343SpinProgressComponent>()
                .AddComponent<Slot343ProgressComponent>()
                .AddComponent<Slot333RandomSlotSoundsComponent>()
                .AddComponent<Slot343EventSenderComponent>()
                .AddComponent<Slot290JackpotWinListenerComponent>()
                .AddComponent<Slot343JackpotWinAnimationComponent>()
                .AddComponent<SocialJackpotBonusDataCachingComponent>()
                .AddComponent<SocialJackpotBetInfoCachingComponent>()
                .AddComponent<Slot308BackgroundSoundComponent>()
                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot343SuperJackpot");
        }
    }
}
