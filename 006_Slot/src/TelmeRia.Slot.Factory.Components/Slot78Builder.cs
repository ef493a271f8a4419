/*
 * Builds the Slot78 component list on the shared builder. The plain BaseActionPlanBuilderComponent
 * is swapped for one typed on ExpandingWildActionPlanBuilder, and an icon draw order and a
 * start-slot animation are appended.
 */
namespace TelmeRia.Slot.Factory.Components
{
    using Shared.Slot.Factory.Components;
    using TelmeRia.Slot.BootstrapperModules;
    using TelmeRia.Slot.EnvironmentComponents;
    using TelmeRia.Slot.Slot.Slot78;

    public class Slot78Builder : CommonGameStateMachineBuilderNew<Slot78BuilderModule>
    {
        public Slot78Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // Runs after the base call, so the removal acts on what the base setup added, and
            // before the typed replacement is appended.
            Bootstrapper.RemoveComponent<BaseActionPlanBuilderComponent>();
            Bootstrapper
                .AddComponent<Slot78IconsDrawOrderComponent>()
                .AddComponent<BaseActionPlanBuilderComponent<ExpandingWildActionPlanBuilder>>()
                .AddComponent<StartSlotAnimationComponent>()
            ;
        }
    }
}
