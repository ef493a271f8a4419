/*
 * Builds the Slot282 component set with the module fixed to Slot282BuilderModule, so unlike the
 * generic builders it cannot be reused with another module. After the base defaults are in, it
 * drops the common wild activator. It then appends the reel engine, mode switching, bonus
 * extra-win and end-of-progress-bonus listeners, a puzzle progress panel, and shared landing,
 * sound, popup and tooltip components.
 */
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot203;
using TelmeRia.Slot.Slot.Slot282;
using TelmeRia.Slot.Slot.Slot282.Puzzle;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot282Builder: MultiEngineGameStateMachineIocBuilder<Slot282BuilderModule>
    {
        public Slot282Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
            
        }

        #region AddComponents

        protected override void AddComponentsInternal()
        {
            // The removal on the next line depends on the base defaults already being registered.
            base.AddComponentsInternal();
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            
            // The jackpot tooltip is borrowed from Slot203, and only the reel engine is given an
            // argument, 0.
            Bootstrapper.AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<Slot282SlotModeSwitcherComponent>()
                .AddComponent<Slot282BonusExtraWinEventListenerComponent>()
                .AddComponent<Slot282PuzzleProgressPanelComponent>()
                .AddComponent<Slot282EndProgressBonusListenerComponent>()
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<AlternativeAutoSpinsSoundComponent>()
                .AddComponent<StartSlotComponent>()
                .AddComponent<Slot203JackpotTooltipComponent>()
                .AddComponent<PaytablePopupComponent>();
        }

        #endregion
    }
}
