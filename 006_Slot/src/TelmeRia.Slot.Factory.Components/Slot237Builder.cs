/*
 * Builds Slot237 on the multi-engine state-machine builder. After the base registration it adds an
 * out-of-coins component. It then removes the common wild activator, the popup event sender and
 * the line renderer, and appends the Slot237 total-win animation, reel engine, draw order,
 * good-fortune, landing, key progression indicator, progress bonus listeners and paytable popup.
 * The jackpot and progress runner components are then inserted relative to rate-us.
 */
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator.Listeners;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot237;
using TelmeRia.Slot.Slot.Slot237.Jackpot;
using TelmeRia.Slot.Slot.Slot237.KeyIndicator;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot237Builder : MultiEngineGameStateMachineIocBuilder<Slot237BuilderModule>
    {
        public Slot237Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // This separate statement runs before the chain below, so the out-of-coins component
            // is registered ahead of everything that chain appends.
            Bootstrapper.AddComponent<OutOfCoinsComponent>();
            // Three base components are removed before replacements are added. The reel engine is
            // added with the argument 0, and the four progress bonus listeners (restore,
            // completed, canceled, ended) are registered next to each other.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<PopupEventSenderComponent>()
                .RemoveComponent<LineRendererComponent>()
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<Slot237TotalWinAnimationComponent>()
                .AddComponent<AlternativeAutoSpinsSoundComponent>()
                .AddComponent<MultiEngineIconsDrawOrderComponent>()
                .AddComponent<Slot237GoodFortuneComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<Slot237KeyProgressionIndicatorComponent>()
                .AddComponent<ProgressRestoreComponent>()
                .AddComponent<ProgressBonusCompletedComponent>()
                .AddComponent<ProgressBonusCanceledComponent>()
                .AddComponent<ProgressBonusEndedComponent>()
                .AddComponent<Shared.Popups.Paytable.PaytablePopupComponent>();

            Bootstrapper.InsertBefore<Slot237JackpotComponent, StateMachineRateUsComponent>();
            // Both inserts anchor on the rate-us component. If each lands directly ahead of it,
            // the order becomes jackpot, progress runner, rate-us, so swapping these statements
            // swaps the first two.
            Bootstrapper.InsertBefore<ProgressRunnerComponent, StateMachineRateUsComponent>();
        }
    }
}
