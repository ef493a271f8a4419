/*
 * Sets up machine 140 on the dynamic state machine base, using the sticky wild and progress panel
 * components of machine 129. It removes the common wild and anticipator activators and moves the
 * footer before its sound. It then puts the landing components after ScaleComponent and chains the
 * rest after ReelsTouchAreaComponent, each anchored on the one inserted before it.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using Monosyne.Utils;
using Monosyne.Ext;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot140Builder : DynamicGameStateMachineIocBuilder<BootstrapperModules.Slot140BuilderModule>
    {
        public Slot140Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // Both removals come before the inserts, and neither removed component is used as an
            // anchor below.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>().RemoveComponent<SlotCommon.AnticipatorsActivatorComponent>();

            Bootstrapper.MoveBefore<Footer.FooterComponent, Footer.FooterSoundComponent>();

            // The second chain begins at ReelsTouchAreaComponent, which must exist in the base
            // list. Moving a link changes the position of every link after it.
            Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .InsertAfter<SlotCommon.TotalWinAnimationComponent, CheatArea.Component.ReelsTouchAreaComponent>()
                .InsertAfter<SlotCommon.StickyIconsDrawOrderComponent, SlotCommon.TotalWinAnimationComponent>()
                .InsertAfter<Slot.Slot129.Slot129StickyWildComponent, SlotCommon.StickyIconsDrawOrderComponent>()
                .InsertAfter<Slot.Slot129.ProgressPanel.Slot129ProgressPanelComponent, Slot.Slot129.Slot129StickyWildComponent>()
                .InsertAfter<SlotCommon.AlternativeFreeSpinsBgSoundComponent, Slot.Slot129.ProgressPanel.Slot129ProgressPanelComponent>()
                .InsertAfter<SlotCommon.RandomSlotSoundsComponent, SlotCommon.AlternativeFreeSpinsBgSoundComponent>()
                .InsertAfter<SlotCommon.WelcomeSoundComponent, SlotCommon.RandomSlotSoundsComponent>();
        }
    }
}
