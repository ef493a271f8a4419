/*
 * Builds the Slot269 game on the multi-engine builder by combining the Slot253 respin and
 * event-sender parts with its own cash icon, feature bet, sticky, slot switcher and jackpot
 * components. After the base setup it drops the common wild activator, repositions several
 * existing components, and appends the rest in the listed order.
 */
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot253.Respin;
using TelmeRia.Slot.Slot.Slot253.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot269.Chips;
using TelmeRia.Slot.Slot.Slot269.FeatureBet;
using TelmeRia.Slot.Slot.Slot269.Jackpot;
using TelmeRia.Slot.Slot.Slot269.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot269.Sticky;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot269Builder : MultiEngineGameStateMachineIocBuilder<Slot269BuilderModule>
    {
        public Slot269Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            // The CompositeLandingAnimatorComponent call two lines down names LandedIconComponent,
            // which this line positions, so these two calls stay in this order.
            Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>();
            Bootstrapper.InsertAfter<StartSlotPopupComponent, PopupEventSenderComponent>();
            Bootstrapper.InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>();
            // The Slot264 builder appends MultiEngineDefaultReelEngineComponent; this builder
            // instead positions MultiEngineWithConfigDefaultReelEngineComponent relative to
            // ReelEngineComponentBase.
            Bootstrapper.InsertAfter<MultiEngineWithConfigDefaultReelEngineComponent, ReelEngineComponentBase>();
            // The jackpot data provider is listed ahead of the jackpot component.
            Bootstrapper
                .AddComponent<Slot253EventSender>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<Slot269CashIconsComponent>()
                .AddComponent<Slot269FeatureBetComponent>()
                .AddComponent<Slot253RespinPanelComponent>()
                .AddComponent<Slot269StickyIconsComponent>()
                .AddComponent<Slot269SlotSwitcherComponent>()
                .AddComponent<Slot269JackpotDataProvider>()
                .AddComponent<CustomBackgroundComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<Slot269JackpotComponent>()
                .AddComponent<InfoTooltipComponent>();
        }
    }
}
