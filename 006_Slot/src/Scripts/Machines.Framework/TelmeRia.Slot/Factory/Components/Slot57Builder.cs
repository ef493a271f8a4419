/*
 * Adapts the common state-machine builder's set for slot 57. It adds the slot 57 action decorator,
 * removes the common wild activator and reorders the footer pair. It then inserts a chain of
 * multiplier, respin recovery popup and start-game requestor components after the free double XP
 * component.
 */
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot57;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot57Builder : CommonGameStateMachineBuilderNew<Slot57BuilderModule>
    {
        public Slot57Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // Added before the removal and reorder, so it sits at the end of the set those later
            // calls act on.
            Bootstrapper.AddComponent<Slot57ActionDecoratorComponent>();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();

            // Each following call anchors on the type the previous call inserted, so the three
            // calls must keep this order.
            Bootstrapper.InsertAfter<SimpleMultiplierComponent, StateMachineFreeDoubleXpComponent>();
            Bootstrapper.InsertAfter<RespinRecoveryPopupComponent, SimpleMultiplierComponent>();
            Bootstrapper.InsertAfter<StartGameRequestorComponent, RespinRecoveryPopupComponent>();
        }
    }
}
