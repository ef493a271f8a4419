/*
 * Builds the Slot114 component pipeline on top of the dynamic state machine builder. After the
 * base registration it removes the common wild activator and moves the footer sound. It then
 * inserts two ordered runs: the upper icon draw order and the start-slot popup after the popup
 * event sender, and the total-win animation through the tickable jackpot panel after the reels
 * touch area.
 */
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Factory;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.InnerTickableJackpot;
using TelmeRia.Slot.Components.StartSlot;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot94;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.Components.DrawOrder;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot114Builder : DynamicGameStateMachineIocBuilder<Slot114BuilderModule>
    {
        /// <summary>
        /// The componentCollection argument is the SlotBootstrapper that the base constructor
        /// receives.
        /// </summary>
        public Slot114Builder(SlotBootstrapper componentCollection) : base(componentCollection) { }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // Each of the two insertion runs anchors its next call on the component it just
            // placed. The first run starts at PopupEventSenderComponent, and the second starts at
            // ReelsTouchAreaComponent and ends with InnerTickableJackpotPanelComponent.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .MoveBefore<FooterComponent, FooterSoundComponent>()
                .InsertAfter<UpperOrderedIconsDrawOrderComponent, PopupEventSenderComponent>()
                .InsertAfter<StartSlotPopupComponent, UpperOrderedIconsDrawOrderComponent>()
                .InsertAfter<TotalWinAnimationComponent, ReelsTouchAreaComponent>()
                .InsertAfter<RandomSlotSoundsComponent, TotalWinAnimationComponent>()
                .InsertAfter<Slot94AnticipatorIconActivatorComponent,RandomSlotSoundsComponent>()
                .InsertAfter<AlternativeFreeSpinsBgSoundComponent, Slot94AnticipatorIconActivatorComponent>()
                .InsertAfter<InnerTickableJackpotPanelComponent, AlternativeFreeSpinsBgSoundComponent>();
        }
    }
}
