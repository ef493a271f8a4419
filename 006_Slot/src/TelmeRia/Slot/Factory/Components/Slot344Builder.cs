/*
 * Assembles the Slot344 game on the dynamic state machine builder rather than the multi-engine
 * one, and adds no multi-engine reel engine component. It positions the landing components and
 * removes three defaults. It then appends the popups, the Slot344 feature bet, a tooltip, sounds
 * and cash icons, the reused Slot307 jackpot, win animation and free-spin components, and the
 * default jackpot group without any social jackpot keys.
 */
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot307;
using TelmeRia.Slot.Slot.Slot307.Jackpot;
using TelmeRia.Slot.Slot.Slot307.StartSlot;
using TelmeRia.Slot.Slot.Slot307.FreeSpins;
using TelmeRia.Slot.Slot.Slot344.Module;
using TelmeRia.Slot.Slot.Slot344.FeatureBet;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot344Builder : DynamicGameStateMachineIocBuilder<Slot344BuilderModule>
    {
        public Slot344Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
        
        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // These InsertAfter calls are chained and both name LandedIconComponent, so the second
            // one depends on the first and their order matters.
            Bootstrapper
                .InsertAfter<LandedIconComponent, ScaleComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>();
            
            // The removals come after the base call and the positional inserts, so they act on the
            // resulting set.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<StartBonusComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>();

            Bootstrapper
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<Slot307StartSlotPopupComponent>()
                .AddComponent<Slot344FeatureBetComponent>()
                .AddComponent<JackpotTooltipComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<CashIconsComponent>()
                .AddComponent<Slot307JackpotComponent>()
                .AddComponent<Slot307TotalWinAnimationComponent>()
                .AddComponent<FreeSpinsBackgroundComponent>()
                .AddComponent<Slot307SpinsSoundComponent>()
                .AddComponent<OutOfCoinsComponent>()
                .AddDefaultJackpotComponents();
        }
    }
}
