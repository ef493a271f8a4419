/*
 * Defines the Slot238 builder as a generic multi-engine builder plus a plain subclass bound to
 * Slot238BuilderModule. The generic layer runs the base registration and removes the common wild
 * activator. It places the landed-icon component after the scale component, then appends the reel
 * engine, landing animator, total-win, popup, background, sound, progress bar and sticky-icon
 * components.
 */
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot238;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// Fixes the module to Slot238BuilderModule and adds no components beyond the generic layer.
    /// </summary>
    public class Slot238Builder : Slot238Builder<Slot238BuilderModule>
    {
        public Slot238Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }

    public class Slot238Builder<TModule> : MultiEngineGameStateMachineIocBuilder<TModule>
        where TModule : MultiEngineComponentsBuilderModule, new()
    {
        public Slot238Builder(SlotBootstrapper componentCollection) : base(componentCollection)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            // LandedIconComponent is positioned after ScaleComponent instead of being appended,
            // and this happens before the chain below runs.
            Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>();
            Bootstrapper.AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<Slot238StartSlotPopupComponent>()
                .AddComponent<Slot238CustomBackgroundComponent>()
                .AddComponent<AlternativeFreeSpinsBgSoundComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<Slot238ProgressBarComponent>()
                .AddComponent<Slot238StickyIconComponent>()
                ;
        }
    }
}
