/*
 * Sets up the component list for slot 280 on top of the multi-engine game state machine builder.
 * It first takes the components the base builder registers, then removes four shared ones, then
 * chains on its own set. That set covers frames, landing, nudging, win animation, respin counter
 * panels, cash and sticky icons, lock-it-link, jackpot data and conditional sounds. Besides slot
 * 280's own components it reuses two from slot 190 and ones from the AllMine, WildHowl and
 * PearlsFromTheDeep sub-slots.
 */
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot280.CashIcons;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Slot.Slot.Slot280.Frame.Components;
using TelmeRia.Slot.Slot.Slot280.Landing;
using TelmeRia.Slot.Slot.Slot280.Jackpot;
using TelmeRia.Slot.Slot.Slot280.Slots.AllMine.Nudging;
using TelmeRia.Slot.Slot.Slot280.Slots.AllMine.LockItLink;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Frame;
using TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Sticky;
using TelmeRia.Slot.Slot.Slot190;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot280.Slots.WildHowl.ReSpins.Panels;
using TelmeRia.Slot.Slot.Slot280.Slots.PearlsFromTheDeep.ReSpins.Panels;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Shared.Slot.SoundsComponents;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// Slot280BuilderModule is the module type given to the multi-engine base builder.
    /// </summary>
    public class Slot280Builder : MultiEngineGameStateMachineIocBuilder<Slot280BuilderModule>
    {
        public Slot280Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
        
        protected override void AddComponentsInternal()
        {
            // The base list is filled first so the removals below have components to act on.
            base.AddComponentsInternal();
            // Removals come before the additions, so no component registered below is taken out by
            // these calls.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<PopupEventSenderComponent>()
                .RemoveComponent<IconModelDecoratorComponent>();

            // Each AddComponent returns the bootstrapper, so the whole set is chained in one
            // statement. Slot 190's respin counter panel and animation state controller decorator
            // sit next to slot 280's own respin panels.
            Bootstrapper
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<MultiEngineIconsDrawOrderComponent>()
                .AddComponent<Slot280ShowFramesComponent>()
                .AddComponent<Slot280ClearFramesComponent>()
                .AddComponent<Slot280LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<Slot280OrdinaryNudgingComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<Slot280WHRespinCounterPanelComponent>()
                .AddComponent<Slot280PFTDRespinCounterPanelComponent>()
                .AddComponent<Slot280CashIconsComponent>()
                .AddComponent<Slot280IconFrameRendererComponent>()
                .AddComponent<Slot280StickyIconRendererComponent>()
                .AddComponent<Slot190RespinCounterPanelComponent>()
                .AddComponent<Slot190AnimationStateControllerDecoratorComponent>()
                .AddComponent<Slot280LockItLinkComponent>()
                .AddComponent<Slot280JackpotDataProviderComponent>()
                .AddComponent<ConditionalWelcomeSoundComponent>()
                .AddComponent<ConditionalRandomSlotSoundComponent>();
        }
    }
} 
