/*
 * Assembles the Slot276 game on the multi-engine builder. After the base setup it repositions the
 * landed-icon and landing-animator components and removes three base components. It then appends
 * the reel engine, sound, progressive jackpot, character synchronization, start-slot, draw-order,
 * background and paytable components.
 */
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot276;
using TelmeRia.Slot.Slot.Slot276.Modules;
using TelmeRia.Slot.Slot.Slot276.Progressive;
using TelmeRia.Slot.Slot.Slot276.Sounds;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot276Builder : MultiEngineGameStateMachineIocBuilder<Slot276BuilderModule>
    {
        public Slot276Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            
            Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>();
            // Names LandedIconComponent, which the line above positions, so the two calls keep
            // this order.
            Bootstrapper.InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>();
            // Besides the common wild activator, this game drops the popup event sender and the
            // line renderer from the base setup.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<PopupEventSenderComponent>()
                .RemoveComponent<LineRendererComponent>();
            // The progressive jackpot gets its by-bet component before its init component. The
            // character synchronization component is written with its full namespace because no
            // using directive imports it.
            Bootstrapper
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<Slot276AutoSpinsSoundComponent>()
                .AddComponent<Slot276FreeSpinsEndEventSenderComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<MultiEngineAnticipatorActivatorComponent>()
                .AddComponent<Slot276ProgressiveByBetComponent>()
                .AddComponent<Slot276ProgressiveInitComponent>()
                .AddComponent<JackpotTooltipComponent>()
                .AddComponent<TelmeRia.Slot.Slot.Slot276.Characters.Slot276CharacterSynchronizationComponent>()
                .AddComponent<StartSlotComponent>()
                .AddComponent<MultiEngineIconsDrawOrderComponent>()
                .AddComponent<CustomBackgroundComponent>()
                .AddComponent<PaytablePopupComponent>();
        }
    }
}
