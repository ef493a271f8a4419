/*
 * Sets up the Slot270 game on the multi-engine builder. After the base setup, LandedIconComponent
 * is repositioned, and the common wild activator and the line renderer are removed. Then the
 * default reel engine is appended, along with the watermark, icon-swap, book, sound, draw-order
 * and response-validator components.
 */
using TelmeRia.Shared.Slot.Book;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.Watermarks;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot179;
using TelmeRia.Slot.Slot.Slot270;
using TelmeRia.Slot.Slot.Slot270.Popups;
using TelmeRia.Slot.Slot.Slot270.ResponseValidator;
using TelmeRia.Slot.Slot.Slot270.StickyWatermarks;
using TelmeRia.Slot.Slot.Slot270.SwapIconsFeature;
using TelmeRia.Slot.Slot.Slot270.Watermark;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot270Builder : MultiEngineGameStateMachineIocBuilder<Slot270BuilderModule>
    {
        public Slot270Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            
            Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>();
            // The two removals are chained on one call, so neither the line renderer nor the
            // common wild activator from the base setup remains for this game.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>().RemoveComponent<LineRendererComponent>();
            // Slot270's sticky and plain watermark components sit next to the shared
            // WatermarkComponent, with Slot270MaxWatermarkComponent near the end. The Slot179
            // request helper is reused here, and ResponseValidatorComponent is appended last.
            Bootstrapper
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<Slot270TotalWinAnimationComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<Slot270StickyWatermarkComponent>()
                .AddComponent<Slot270WatermarkComponent>()
                .AddComponent<WatermarkComponent>()
                .AddComponent<Slot270SwapIconsFeatureComponent>()
                .AddComponent<Slot270TooltipPopupComponent>()
                .AddComponent<Slot179RequestHelperComponent>()
                .AddComponent<BookComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<ConditionalWelcomeSoundComponent>()
                .AddComponent<Slot270SoundComponent>()
                .AddComponent<UpperOrderedMultiEngineIconsDrawOrderComponent>()
                .AddComponent<Slot270MaxWatermarkComponent>()
                .AddComponent<ResponseValidatorComponent>();
        }
    }
}
