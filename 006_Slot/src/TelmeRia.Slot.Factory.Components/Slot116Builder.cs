/*
 * Sets up machine 116 from the common list plus components of machine 94: the start game
 * requestor, the anticipator icon activator and the dancers. The wild activator is removed and the
 * footer is moved ahead of its sound. The remaining components are then inserted as one chain,
 * each InsertAfter anchored on the component the previous call placed, starting from
 * PopupEventSenderComponent, so they sit together in written order.
 */
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Factory;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot94;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot116Builder : CommonGameStateMachineBuilderNew<Slot116BuilderModule>
    {
        public Slot116Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            // Reordering links of this chain requires each anchor to be placed before it is named.
            // TotalWinAnimationComponent is appended at the end instead.
            Bootstrapper
                .MoveBefore<FooterComponent, FooterSoundComponent>()
                .InsertAfter<WelcomeSoundComponent, PopupEventSenderComponent>()
                .InsertAfter<DefaultIconsDrawOrderComponent, WelcomeSoundComponent>()
                .InsertAfter<AlternativeFreeSpinsBgSoundComponent, DefaultIconsDrawOrderComponent>()
                .InsertAfter<Slot94StartGameRequestorComponent, AlternativeFreeSpinsBgSoundComponent>()
                .InsertAfter<Slot94AnticipatorIconActivatorComponent,Slot94StartGameRequestorComponent>()
                .InsertAfter<RandomSlotSoundsComponent, Slot94AnticipatorIconActivatorComponent>()
                .InsertAfter<Slot94FreeSpinsDancersComponent, RandomSlotSoundsComponent>()
                .InsertAfter<Slot94OrdinaryDancersComponent, Slot94FreeSpinsDancersComponent>()
                .AddComponent<TotalWinAnimationComponent>();
        }
    }
}
