/*
 * Installs the slot's action plan builder: ProcessEnvironment replaces the environment's
 * AbstractActionPlanBuilder with one built from the environment's engine, line model, renderer and
 * activators and from the graphics params' wild data. Those fields must be set before it runs, and
 * the extra wild component is shared with the builder.
 */
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.Slot.Slot91
{
    internal class Slot91ActionPlanBuilderComponent : BaseActionPlanBuilderComponent
    {
        private readonly Slot91ExtraWildComponent _extraWildComponent;

        public Slot91ActionPlanBuilderComponent(Slot91ExtraWildComponent extraWildComponent)
        {
            _extraWildComponent = extraWildComponent;
        }

        public override  void ProcessEnvironment()
        {
            MachineEnvironment.AbstractActionPlanBuilder = new Slot91ActionPlanBuilder(MachineEnvironment.ReelEngine, MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, MachineEnvironment.AnimationName, MachineEnvironment.AnticipatorActivator, MachineEnvironment.WildActivator, MachineEnvironment.FeatureActivator, _graphicsSlotParams.WildIcons, _graphicsSlotParams.WildEnumerator, _extraWildComponent);
        }
    }
}
