/*
 * Adapts the common state-machine builder's set for slot 61 and reuses slot 57's action decorator.
 * It removes the common wild activator and reorders the footer pair. It chains respin recovery and
 * start-game requestor inserts after the free double XP component, then moves level experience,
 * footer event sender and popup event sender to follow them. A start-slot popup is inserted
 * relative to the start bonus component.
 */
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot57;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot61Builder : CommonGameStateMachineBuilderNew<Slot61BuilderModule>
    {
        public Slot61Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // The decorator comes from the Slot57 namespace and is shared with the slot 57
            // builder.
            Bootstrapper.AddComponent<Slot57ActionDecoratorComponent>().RemoveComponent<CommonWildActivatorComponent>();

            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();
            // The next call anchors on RespinRecoveryPopupComponent, so this insert must run
            // first.
            Bootstrapper.InsertAfter<RespinRecoveryPopupComponent, StateMachineFreeDoubleXpComponent>();
            Bootstrapper.InsertAfter<StartGameRequestorComponent, RespinRecoveryPopupComponent>();
            // Each move anchors on the type moved or inserted just before it, starting from
            // StartGameRequestorComponent, so the chain depends on the inserts above.
            Bootstrapper.MoveAfter<LevelExperienceComponent, StartGameRequestorComponent>()
                        .MoveAfter<FooterEventSenderComponent, LevelExperienceComponent>()
                        .MoveAfter<PopupEventSenderComponent, FooterEventSenderComponent>();
            // Uses InsertBefore rather than the InsertAfter calls used above.
            Bootstrapper.InsertBefore<StartSlotPopupComponent, StartBonusComponent>();
        }
    }
}
