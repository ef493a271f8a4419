/*
 * Assembles the component list for slot 354 on top of the multi-engine state-machine builder,
 * using the 354 MAAS module. AddComponentsInternal first lets the base builder register its
 * defaults. It then strips components this slot does without and appends its own reel engine,
 * popups, feature components and sound components. It finishes by adding jackpot components and
 * applying the MAAS configuration.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.FakeReels.MysteryIcon.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot354.Features.FreeSpins;
using TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Cash;
using TelmeRia.Slot.Slot.Slot354.Footer;
using TelmeRia.Slot.Slot.Slot354.Icons;
using TelmeRia.Slot.Slot.Slot354.Module;
using TelmeRia.Slot.Slot.Slot354.Switcher;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{

    public class Slot354Builder : MultiEngineGameStateMachineIocBuilder<Slot354MaasBuilderModule>
    {
        public Slot354Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        //override adding
        protected override void AddComponentsInternal()
        {
            // Base defaults come first, so the removals below act on the shared list and the
            // additions extend it rather than precede it.
            base.AddComponentsInternal();

            // Takes the shared wild activator and start-bonus components out of the base set for
            // this slot.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<StartBonusComponent>()
                ;

            // The reel engine is the only component in this method added with an argument.
            // LandedIconComponent is added directly before the InsertAfter call that names it, so
            // the landing animator is placed against a component already in the list; keep the two
            // calls together.
            Bootstrapper
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)

                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<Slot354MultiEngineIconsDrawOrderComponent>()
                .AddComponent<StartSlotComponent>()
                .AddComponent<Slot354FreeSpinsEndComponent>()
                .AddComponent<LandedIconComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .AddComponent<InfoTooltipComponent>()
                .AddComponent<AnticipationComponent>()
                .AddComponent<CustomBackgroundComponent>()
                .AddComponent<TotalWinAnimationComponentNew>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<Slot354FreeSpinCounterComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<Slot354SwitcherComponent>()
                .AddComponent<Slot354CashIconComponent>()
                .AddComponent<MysteryIconUpdateComponent>()
                ;

            // Jackpot components use the slot-specific name "Slot354MegaJackpot".
            // ConfigureMaasComponents is chained last, so it runs only after every addition in
            // this method.
            Bootstrapper
                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot354MegaJackpot")
                .ConfigureMaasComponents()
                ;
        }
    }
}
