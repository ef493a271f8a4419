/*
 * Builds machine 154's components on the dynamic game state machine base, mostly from Slot144 and
 * shared components. After the base registrations it removes the common wild activator and moves
 * the footer. It then inserts landing, draw order, win, jackpot, sound, collapse, logo and wild
 * animation components. A second statement adds three Slot154-specific components, whose anchors
 * are placed by the first statement.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot154.BreakingTiles;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using TelmeRia.Shared.Slot.Components.CollapseIcons;
using TelmeRia.Shared.Slot.Components.DrawOrder;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Slot.Slot122;
using TelmeRia.Slot.Slot.Slot144;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot154Builder : DynamicGameStateMachineIocBuilder<BootstrapperModules.Slot154BuilderModule>
    {
        public Slot154Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // This method adds neither the wild activator nor either footer component, so they
            // come from the base registrations.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();

            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();

            // The chain has three runs. The first starts after ScaleComponent and covers the
            // landed icon and the landing animator. The second is a single draw order component
            // after the popup event sender. The third starts after the reels touch area, and in it
            // each call anchors on the component the previous call inserted.
            Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .InsertAfter<UpperOrderedIconsDrawOrderComponent, TelmeRia.Shared.Slot.SlotEventSenders.PopupEventSenderComponent>()
                .InsertAfter<SlotCommon.TotalWinAnimationComponent, CheatArea.Component.ReelsTouchAreaComponent>()
                .InsertAfter<SlotCommon.RandomSlotSoundsComponent, SlotCommon.TotalWinAnimationComponent>()
                .InsertAfter<Slot144JackpotComponent, SlotCommon.RandomSlotSoundsComponent>()
                .InsertAfter<Slot144QuickHitAnimationComponent, Slot144JackpotComponent>()
                .InsertAfter<SlotCommon.AlternativeFreeSpinsBgSoundComponent, Slot144QuickHitAnimationComponent>()
                .InsertAfter<SlotCommon.AdditionalFreeSpinsBgComponent, SlotCommon.AlternativeFreeSpinsBgSoundComponent>()
                .InsertAfter<CollapseIconsComponent, SlotCommon.AdditionalFreeSpinsBgComponent>()
                .InsertAfter<SlotCommon.WelcomeSoundComponent, CollapseIconsComponent>()
                .InsertAfter<Slot144LogoComponent, SlotCommon.WelcomeSoundComponent>()
                .InsertAfter<Slot144WildIconAnimationComponent, Slot144LogoComponent>();

            // This statement has to follow the one above, because its anchors,
            // CompositeLandingAnimatorComponent and Slot144WildIconAnimationComponent, are
            // inserted there. Its last call also anchors on the sound model component inserted by
            // the call before it.
            Bootstrapper.InsertAfter<Slot154BreakingTilesComponent, CompositeLandingAnimatorComponent>()
                .InsertAfter<CustomAnticipatorsReelSoundModelComponent, Slot144WildIconAnimationComponent>()
                .InsertAfter<Slot154FeatureBlastPanelComponent, CustomAnticipatorsReelSoundModelComponent>();
        }
    }
}
