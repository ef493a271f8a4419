/*
 * Builds the component list for slot 210 on the dynamic game state machine builder, using
 * Slot210BuilderModule. The one override lets the base add its components first. It then drops the
 * common wild activator and moves the footer ahead of its sound. Finally it splices shared and
 * Slot210 components in at fixed anchors and adds a re-spins component with no anchor.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot210;
using TelmeRia.Slot.Slot.Slot210.IdleIconsAnimation;
using TelmeRia.Slot.Slot.Slot210.ReelAnticipator;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot210Builder : DynamicGameStateMachineIocBuilder<Slot210BuilderModule>
    {
        public Slot210Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // This call has to come first: every remove, move and insert below refers to
            // components that this method never adds itself, such as FooterComponent,
            // ScaleComponent and ReelsTouchAreaComponent.
            base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();
            // In each call, the second type argument is the component placed by the call before
            // it, so the chain forms runs. The first two calls put LandedIcon and then
            // CompositeLandingAnimator after ScaleComponent. The third starts a new run, with
            // Slot210Helper after ReelsTouchAreaComponent, followed by ReelFeatureDetector and
            // SubstituteWild, and so on down to SpecialReelAnimator.
            Bootstrapper
                .InsertAfter<LandedIconComponent, ScaleComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .InsertAfter<Slot210Helper, ReelsTouchAreaComponent>()
                .InsertAfter<Slot210ReelFeatureDetector, Slot210Helper>()
                .InsertAfter<Slot210SubstituteWildComponent, Slot210ReelFeatureDetector>()
                .InsertAfter<Slot210TwoBeastsGiftComponent, Slot210SubstituteWildComponent>()
                .InsertAfter<Slot210ScatterSelectionComponent, Slot210TwoBeastsGiftComponent>()
                .InsertAfter<Slot210StickyIconsComponent, Slot210ScatterSelectionComponent>()
                .InsertAfter<Slot210FlyingIconsComponent, Slot210StickyIconsComponent>()
                .InsertAfter<Slot210IdleIconsHolderComponent, Slot210FlyingIconsComponent>()
                .InsertAfter<AdditionalFreeSpinsBgComponent, Slot210IdleIconsHolderComponent>()
                .InsertAfter<TotalWinAnimationComponent, AdditionalFreeSpinsBgComponent>()
                .InsertAfter<Slot210SoundComponent, TotalWinAnimationComponent>()
                .InsertAfter<RandomSlotSoundsComponent, Slot210SoundComponent>()
                .InsertAfter<WelcomeSoundComponent, RandomSlotSoundsComponent>()
                .InsertAfter<Slot210SpecialReelAnimatorComponent, WelcomeSoundComponent>();
            Bootstrapper.AddComponent<Slot210ReSpinsComponent>();
        }
    }
}
