/*
 * Derives slot 382 from the slot 137 builder with the Slot382 module, replacing much of its
 * sticky-icon, cash and jackpot handling. After the base assembly it adds sticky, giant and panel
 * components taken from other slots, plus the reel engine and state-machine pieces. It moves two
 * of the new components ahead of the inherited sticky-icon component and only then removes five
 * inherited components. Finally it appends respin restore, sounds, background and jackpot helpers.
 * The order of the blocks matters because the moves rely on a component that is removed later.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using TelmeRia.Shared.Slot.SoundsComponents;
using Monosyne.Scene.Entities;
using Monosyne.Scene.V3.Entities;
using Monosyne.Scene.V3.Entities.Components;
using Slots.Common.FeatureChecker;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot199.Components;
using TelmeRia.Slot.Slot.Slot204.Icon;
using TelmeRia.Slot.Slot.Slot204.Icon.Sticky;
using TelmeRia.Slot.Slot.Slot204.Icon.Sticky.Control;
using TelmeRia.Slot.Slot.Slot382;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Jackpot;
using TelmeRia.Slot.Slot.Slot287.FreeSpins;
using TelmeRia.Slot.Slot.Slot287.ReSpins;
using TelmeRia.Slot.Slot.Slot287.Progress;
using TelmeRia.Slot.SlotCommon;
using SlotBootstrapper = TelmeRia.Slot.Factory.Components.SlotBootstrapper;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Slot.Slot.Slot382.Background;
using TelmeRia.Slot.BootstrapperModules;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot382Builder : Slot137Builder<Slot382BuilderModule>
    {
        public Slot382Builder(SlotBootstrapper componentCollection)
            : base(componentCollection)
        {
        }

        protected override void AddComponentsInternal()
        {
            // The slot 137 assembly runs first, so the later removals have its components to act
            // on.
            base.AddComponentsInternal();
            #region addComponents
            // The overlay sticky-icon component is closed over the regular sticky-icon control
            // type, and that exact closed type is the one the MoveBefore call below refers to.
            Bootstrapper
                .AddComponent<Slot204OverlayStickyIconComponent<Slot204RegularStickyIconControl>>()
                .AddComponent<Slot287GiantStickyIconComponent>()
                .AddComponent<Slot287FreeSpinsPanelComponent>()
                .AddComponent<Slot287ProgressPanelComponent>()
                .AddComponent<Slot204DimmedIconsComponent>()
                .AddComponent<Slot287StickyIconComponent>()
                .AddComponent<Slot287IconsCashComponent>()
                .AddComponent<Slot287GiantIconComponent>()
                ;

            // Adds the default multi-engine reel engine and the state-machine state and transition
            // components without arguments.
            Bootstrapper
                .AddComponent<MultiEngineDefaultReelEngineComponent>()
                .AddComponent<StateMachineStateComponent>()
                .AddComponent<TransitionComponent>()
                ;

            // Both moves use Slot137StickyIconComponent as their anchor and run before the removal
            // block below deletes it, so the two moved components are positioned while it is still
            // present.
            Bootstrapper
                .MoveBefore<Slot204OverlayStickyIconComponent<Slot204RegularStickyIconControl>, Slot137StickyIconComponent>()
                .MoveBefore<Slot287GiantStickyIconComponent, Slot137StickyIconComponent>()
                ;

            // Removes the inherited jackpot tooltip, sticky icon, cash icons, jackpot and
            // free-spin background components of slot 137, whose roles the slot 287 and 204
            // components added above take over in this slot.
            Bootstrapper
                .RemoveComponent<Slot137JackpotTooltipComponent>()
                .RemoveComponent<Slot137StickyIconComponent>()
                .RemoveComponent<Slot137IconsCashComponent>()
                .RemoveComponent<Slot137JackpotComponent>()
                .RemoveComponent<Slot137FreeSpinBackgroundComponent>()
                ;

            // Adds respin restore, random sounds from slot 199, the welcome sound and the
            // slot-specific background.
            Bootstrapper
                .AddComponent<Slot287RespinsRestoreComponent>()
                .AddComponent<Slot199RandomSlotSoundsComponent>()
                .AddComponent<WelcomeSoundComponent>()
                .AddComponent<Slot382CustomBackgroundComponent>()
                ;

            // The jackpot block comes last and uses the name "Slot382MegaJackpot".
            Bootstrapper
                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot382MegaJackpot")
                ;
            #endregion
        }
    }
}
