/*
 * Installs Slot108's action plan builder in the machine environment, handing it the environment's
 * reel engine, lines, animation name and activators, the wild icons and enumerator, and the
 * substitute wild component.
 */
using TelmeRia.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.Slot.Slot108
{
    class Slot108ActionPlanBuilderComponent : BaseActionPlanBuilderComponent
    {
        private readonly Slot108SubstituteWildComponent _substituteWild;

        public Slot108ActionPlanBuilderComponent(Slot108SubstituteWildComponent substituteWild)
        {
            _substituteWild = substituteWild;
        }

        public override void ProcessEnvironment()
        {
            // Reads the anticipator, wild and feature activators from MachineEnvironment, so the
            // components that set them must have processed their environment first.
            MachineEnvironment.AbstractActionPlanBuilder = new Slot108ActionPlanBuilder(MachineEnvironment.ReelEngine, MachineEnvironment.LineModel,
                MachineEnvironment.LineRenderObject, MachineEnvironment.AnimationName, MachineEnvironment.AnticipatorActivator,
                MachineEnvironment.WildActivator, MachineEnvironment.FeatureActivator, _graphicsSlotParams.WildIcons,
                _graphicsSlotParams.WildEnumerator, _substituteWild);
        }
    }
}
