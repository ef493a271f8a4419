/*
 * Configures slot 219 on the multi-engine builder with Slot219BuilderModule. After the base set is
 * in place, it removes the common wild activator. It then adds components with no anchors: reel
 * engine, landing, popup, sound, cash-icon, animation, respin, jackpot, tooltip, scatter-selector
 * and denomination. Many of these are reused from the slot 137, 170 and 178 namespaces.
 */
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.Components;
using TelmeRia.Shared.Slot.Components.Background;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot170.Animations;
using TelmeRia.Slot.Slot.Slot178;
using TelmeRia.Slot.Slot.Slot178.Animation;
using TelmeRia.Slot.Slot.Slot178.Animation.Reference;
using TelmeRia.Slot.Slot.Slot178.Denomination.Popup;
using TelmeRia.Slot.Slot.Slot219;
using TelmeRia.Slot.Slot.Slot219.Denomination;
using TelmeRia.Slot.Slot.Slot219.IconModel;
using TelmeRia.Slot.Slot.Slot219.ReSpin;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// Unlike the slot 211 and 218 builders, this one is not generic; its module type is fixed in
    /// the base class argument.
    /// </summary>
    public class Slot219Builder : MultiEngineGameStateMachineIocBuilder<Slot219BuilderModule>
    {
        public Slot219Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
        protected override void AddComponentsInternal()
        {
            // This must come before the removal below, which targets a component this method never
            // adds.
            base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            // Both Slot219IconsCashComponent and Slot137IconsCashComponent are added, the slot 219
            // one first. After the denomination panel come two adjacent groups: the three Slot178
            // reference components (flying, static, free-spin wild replacer), then the three
            // Slot170 respin counter, sound and frame glow components. RandomSlotSoundsComponent
            // closes the list.
            Bootstrapper
                .AddComponent<MultiEngineDefaultReelEngineComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<Slot178StartSlotPopupsComponent>()
                .AddComponent<Slot178SoundComponent>()
                .AddComponent<Slot219IconsCashComponent>()
                .AddComponent<Slot137IconsCashComponent>()
                .AddComponent<Slot178AnimMultiReelEngineComponent>()
                .AddComponent<MultiEngineStickyIconsDrawOrderComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<FreeSpinsBackgroundChangeOnEnteringComponent>()
                .AddComponent<Slot219ReSpinStickyIconComponent>()
                .AddComponent<Slot219RegularAnimationIconComponent>()
                .AddComponent<Slot178JackpotComponent>()
                .AddComponent<InfoTooltipComponent>()
                .AddComponent<Slot219ScatterFeatureSelectorComponent>()
                .AddComponent<Slot219DenominationPanelComponent>()
                .AddComponent<Slot178ReferenceFliyngAnimationComponent>()
                .AddComponent<Slot178StaticReferenceAnimationComponent>()
                .AddComponent<Slot178ReferenceFrespinWildReplacerComponent>()
                .AddComponent<Slot170RespinCounterPanelComponent>()
                .AddComponent<Slot170RespinSoundsComponent>()
                .AddComponent<Slot170FrameGlowEffect>()
                .AddComponent<RandomSlotSoundsComponent>();
        }
    }
}
