namespace TelmeRia.Slot.Factory.Components
{
    using Shared.Slot.SlotCommon.Slot57.Workers;
    using Shared.Slot.Factory.Components;
    using TelmeRia.Slot.BootstrapperModules;
    using TelmeRia.Slot.EnvironmentComponents;
    using TelmeRia.Slot.Slot.Slot57;
    using Machines.Slot.Components;
    using Machines.Slot.SlotCommon;

    public class Slot84Builder : CommonGameStateMachineBuilderNew<Slot84BuilderModule>
    {
        public Slot84Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper
                .AddComponent<StartGameRequestorComponent>()
                .AddComponent<RespinRecoveryPopupComponent>()
                .AddComponent<SimpleMultiplierComponent>()
                .AddComponent<Slot57ActionDecoratorComponent>()
            ;
        }
    }
}
