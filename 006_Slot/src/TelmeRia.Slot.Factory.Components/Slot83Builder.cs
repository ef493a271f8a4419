/*
 * Shapes the Slot83 component list on the shared builder. After the base setup it drops the common
 * wild activator and puts FooterComponent before FooterSoundComponent. It then places five Slot83
 * components after PopupEventSenderComponent and the V3 start animation after the action plan
 * builder, and appends the praise component last.
 */
namespace TelmeRia.Slot.Factory.Components
{
    using Shared.Slot.SlotEventSenders;
    using Shared.Slot.Factory.Components;
    using TelmeRia.Slot.BootstrapperModules;
    using TelmeRia.Slot.EnvironmentComponents;
    using TelmeRia.Slot.Footer;
    using TelmeRia.Slot.Slot.Slot83;
    using TelmeRia.Slot.Slot.Slot83.Praise;
    using TelmeRia.Slot.SlotCommon;
    using TelmeRia.Slot.Components.StartSlot;

    public class Slot83Builder : CommonGameStateMachineBuilderNew<Slot83BuilderModule>
    {
        public Slot83Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();
            // Five inserts share one anchor, so their order among themselves depends on where
            // InsertAfter places a type when others already follow that anchor. Reordering these
            // lines may reorder the components.
            Bootstrapper
                .InsertAfter<Slot83IconsCloningComponent, PopupEventSenderComponent>()
                .InsertAfter<AlternativeCustomFreeSpinsBgSoundComponent, PopupEventSenderComponent>()
                .InsertAfter<DefaultIconsDrawOrderComponent, PopupEventSenderComponent>()
                .InsertAfter<Slot83ReelStopedComponent, PopupEventSenderComponent>()
                .InsertAfter<Slot83ScatterGameSelectorComponent, PopupEventSenderComponent>()
                .InsertAfter<StartSlotAnimationV3Component, BaseActionPlanBuilderComponent>()
            ;
            Bootstrapper.AddComponent<Slot83PraiseComponent>();
        }

    }
}
