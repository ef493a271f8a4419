/*
 * Adapts the Slot137 component set for Slot287. After the Slot137 registration, it adds Slot204
 * overlay sticky icons and dimmed icons, plus Slot287 giant and sticky icons, cash icons, panels
 * and jackpot. It then adds the reel engine and state-machine state and transition components. Two
 * of the new components are moved ahead of the Slot137 sticky-icon component before four Slot137
 * components are removed. Respin restoring and sounds are added last.
 */
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Jackpot;
using TelmeRia.Slot.Slot.Slot204.Icon;
using TelmeRia.Slot.Slot.Slot204.Icon.Sticky;
using TelmeRia.Slot.Slot.Slot287.FreeSpins;
using TelmeRia.Slot.Slot.Slot204.Icon.Sticky.Control;
using TelmeRia.Slot.Slot.Slot199.Components;
using TelmeRia.Slot.Slot.Slot287.ReSpins;
using TelmeRia.Slot.Slot.Slot287.Progress;
using TelmeRia.Slot.Slot.Slot287.Jackpot;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// Inherits from the Slot137 builder, fixing its module to Slot287BuilderModule.
    /// </summary>
    public class Slot287Builder : Slot137Builder<Slot287BuilderModule>
    {
        public Slot287Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        #region AddComponents

        // Protected methods ------------------------------------------------

        protected override void AddComponentsInternal()
        {
            // Slot137 registration runs first, because the moves and removals below refer to
            // components it added.
            base.AddComponentsInternal();
            Bootstrapper
                .AddComponent<Slot204OverlayStickyIconComponent<Slot204RegularStickyIconControl>>()
                .AddComponent<Slot287GiantStickyIconComponent>()
                .AddComponent<Slot287FreeSpinsPanelComponent>()
                .AddComponent<Slot287ProgressPanelComponent>()
                .AddComponent<Slot204DimmedIconsComponent>()
                .AddComponent<Slot287StickyIconComponent>()
                .AddComponent<Slot287IconsCashComponent>()
                .AddComponent<Slot287GiantIconComponent>()
                .AddComponent<Slot287JackpotComponent>();

            // Unlike the other builders here, the reel engine is added without an index argument,
            // and it comes after the slot components.
            Bootstrapper.AddComponent<MultiEngineDefaultReelEngineComponent>()
                .AddComponent<StateMachineStateComponent>()
                .AddComponent<TransitionComponent>();
            
            // Runs before the removals because Slot137StickyIconComponent is the reference point
            // for both moves and is removed in the next statement.
            Bootstrapper.MoveBefore<Slot204OverlayStickyIconComponent<Slot204RegularStickyIconControl>, Slot137StickyIconComponent>()
                .MoveBefore<Slot287GiantStickyIconComponent, Slot137StickyIconComponent>();

            // Removes the Slot137 tooltip, sticky icon, cash icon and jackpot components.
            Bootstrapper.RemoveComponent<Slot137JackpotTooltipComponent>()
                .RemoveComponent<Slot137StickyIconComponent>()
                .RemoveComponent<Slot137IconsCashComponent>()
                .RemoveComponent<Slot137JackpotComponent>();
            
            // Added after the removals, so these land at the end of the list.
            Bootstrapper.AddComponent<Slot287RespinsRestoreComponent>()
            .AddComponent<Slot199RandomSlotSoundsComponent>()
            .AddComponent<WelcomeSoundComponent>();
        }    
        #endregion
    }
}
