/*
 * Builds the component list for the multi-engine Slot137 game. The generic class lets the base
 * fill the list with TModule and adds an out-of-coins component. It removes three components, then
 * appends fifteen slot components. Most of the new components are moved before ReelsTouchArea, a
 * few are moved next to the footer and ScaleComponent, and a default reel engine is appended last.
 * The non-generic class fixes TModule to Slot137BuilderModule.
 */
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.DrawOrder;
using TelmeRia.Slot.Slot.Slot137.Jackpot;
using TelmeRia.Slot.Slot.Slot137.Respins;
using Monosyne.Scene.Common.ContentVisibility;
using Monosyne.Scene.Common.EngineProvider;

#pragma warning disable 1591
namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// This is the concrete builder; it selects Slot137BuilderModule and keeps all component
    /// changes in the generic class.
    /// </summary>
    public class Slot137Builder : Slot137Builder<BootstrapperModules.Slot137BuilderModule>
    {
        public Slot137Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
    
    public class Slot137Builder<TModule> : MultiEngineGameStateMachineIocBuilder<TModule> where TModule : MultiEngineComponentsBuilderModule, new() 
    {
        /// <summary>
        /// The constructor parameter is the same SlotBootstrapper that the other builders receive;
        /// it is handed to the base unchanged.
        /// </summary>
        public Slot137Builder(SlotBootstrapper componentCollection) : base(componentCollection)
        {}

        protected override void AddComponentsInternal()
        {
            // This must run before every edit below, because the removals and the anchors
            // FooterComponent, ScaleComponent and ReelsTouchAreaComponent come from the base list.
            base.AddComponentsInternal();
            Bootstrapper.AddComponent<OutOfCoinsComponent>();

            // PopupEventSenderComponent is removed here, so, unlike the other builders, nothing in
            // this class can use it as an anchor.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<BonusAnimationComponent>()
                .RemoveComponent<PopupEventSenderComponent>();

            // Components are first appended without anchors and only positioned by the Move calls
            // below. Every component those calls move therefore has to be added here first.
            Bootstrapper.AddComponent<AnimMultiReelEngineComponent>()
                .AddComponent<Slot137StickyIconsDrawOrderComponent>()
                .AddComponent<Slot137JackpotTooltipComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<Slot137StickyIconComponent>()
                .AddComponent<Slot137IconsCashComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<Slot137FreeSpinBackgroundComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<AfterStopDelayComponent>()
                .AddComponent<Slot137JackpotComponent>()
                .AddComponent<Slot137RespinCounterPanelComponent>()
                .AddComponent<Slot137RespinSoundsComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<PaytablePopupComponent>();

            // The second and fourth links anchor on FooterSoundComponent and LandedIconComponent,
            // which the first and third links have just moved. For example, the result reads
            // FooterComponent, FooterSound, BetManager and ScaleComponent, LandedIcon,
            // AfterStopDelay.
            Bootstrapper.MoveAfter<FooterSoundComponent, FooterComponent>()
                .MoveAfter<BetManagerComponent, FooterSoundComponent>()
                .MoveAfter<LandedIconComponent, ScaleComponent>()
                .MoveAfter<AfterStopDelayComponent, LandedIconComponent>();

            // All eleven components name ReelsTouchAreaComponent as their anchor rather than each
            // other. If each is placed immediately before that anchor, they keep their call order:
            // RespinCounterPanel first, TotalWinAnimation last and then ReelsTouchArea.
            Bootstrapper.MoveBefore<Slot137RespinCounterPanelComponent, ReelsTouchAreaComponent>()
                .MoveBefore<Slot137RespinSoundsComponent, ReelsTouchAreaComponent>()
                .MoveBefore<Slot137JackpotComponent, ReelsTouchAreaComponent>()
                .MoveBefore<Slot137JackpotTooltipComponent, ReelsTouchAreaComponent>()
                .MoveBefore<AnimMultiReelEngineComponent, ReelsTouchAreaComponent>()
                .MoveBefore<Slot137StickyIconsDrawOrderComponent, ReelsTouchAreaComponent>()
                .MoveBefore<Slot137StickyIconComponent, ReelsTouchAreaComponent>()
                .MoveBefore<Slot137IconsCashComponent, ReelsTouchAreaComponent>()
                .MoveBefore<AutoSpinsFreeSpinsSoundComponent, ReelsTouchAreaComponent>()
                .MoveBefore<Slot137FreeSpinBackgroundComponent, ReelsTouchAreaComponent>()
                .MoveBefore<TotalWinAnimationComponent, ReelsTouchAreaComponent>();

            // It is added after all the Move calls, so none of them reposition it, and it stays
            // wherever AddComponent puts it.
            Bootstrapper.AddComponent<MultiEngineDefaultReelEngineComponent>();
        }
    }
}
