/*
 * Registers slot 288's components on the multi-engine game state machine builder. After the base
 * components, it removes three shared ones. It then places four components next to components that
 * are already registered, and adds the rest at the end. The added set reuses cash icon values from
 * slot 178 and jackpot multiplier, respin counter and collapsing win components from slot 245,
 * alongside slot 288's own sound and expanded icon components, respin event senders and the
 * default jackpot components.
 */
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.Slot.Slot288.Modules;
using TelmeRia.Slot.Slot.Slot178;
using TelmeRia.Slot.Slot.Slot245;
using TelmeRia.Slot.Slot.Slot288.Sound;
using TelmeRia.Slot.Slot.Slot288.ExpandedIcons.Components;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.RespinsSlot.EventSenders;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot288Builder: MultiEngineGameStateMachineIocBuilder<Slot288BuilderModule>
    {
        public Slot288Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
            
        }

        #region AddComponents

        /// <summary>
        /// Three steps run in order: removals, positioned inserts, then appends.
        /// </summary>
        protected override void AddComponentsInternal()
        {
            // The inserts below need the base list in place, since each names a component it must
            // follow.
            base.AddComponentsInternal();
            
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<PopupEventSenderComponent>();
                
            // Unlike AddComponent, InsertAfter places a component relative to one already in the
            // list. LandedIconComponent is inserted before CompositeLandingAnimatorComponent,
            // which is then placed after it, so these two calls cannot swap order.
            Bootstrapper.InsertAfter<MultiEngineWithConfigDefaultReelEngineComponent, 
                    ReelEngineComponentBase>()
                .InsertAfter<StartSlotPopupComponent, FooterEventSenderComponent>()
                .InsertAfter<LandedIconComponent, ScaleComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>();
            
                // Cash icons are generic over Slot178IconsValueProvider, so their values come from
                // slot 178's provider.
                Bootstrapper.AddComponent<CustomBackgroundComponent>()
                .AddComponent<TotalWinAnimationComponentNew>()
                .AddComponent<MultiEngineStickyIconsDrawOrderComponent>()
                .AddComponent<Slot288SoundComponent>()
                .AddComponent<MultiEngineAnticipatorActivatorComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<CashIconsComponent<Slot178IconsValueProvider>>()
                .AddComponent<Slot245JackpotMultiplierDataProviderComponent>()
                .AddComponent<InfoTooltipComponent>()
                .AddComponent<Slot245RespinCounterPanelComponent>()
                .AddComponent<Slot245ReSpinCollapsingWinAmountComponent>()
                .AddComponent<AnticipationComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<ReSpinsRecoveryEventSenderComponent>()
                .AddComponent<ReSpinsStartEventSenderComponent>()
                .AddComponent<ReSpinsEndEventSenderComponent>()
                .AddComponent<Slot288ExpandedIconClearHolderComponent>();
    
                // Default jackpot components are appended last, after the slot's own components.
                Bootstrapper.AddDefaultJackpotComponents();
        }

        #endregion
    }
}
