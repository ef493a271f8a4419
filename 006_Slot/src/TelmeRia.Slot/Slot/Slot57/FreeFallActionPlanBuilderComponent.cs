/*
 * Replaces the environment's action plan builder with a Slot57FreeFallActionPlanBuilder wired to
 * the machine's line, icon and activator objects and to the graphics params' wild settings.
 */
using TelmeRia.Shared.Slot.SlotCommon.Slot57;
using TelmeRia.Slot.EnvironmentComponents;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot57
{
    internal class FreeFallActionPlanBuilderComponent : BaseActionPlanBuilderComponent
    {
        private readonly bool _isNWays;

        /// <summary>
        /// _isNWays defaults to false and is only forwarded to the builder.
        /// </summary>
        public FreeFallActionPlanBuilderComponent(bool isNWays = false)
        {
            _isNWays = isNWays;
        }

        public override void ProcessEnvironment()
        {
            // The as cast yields null when the engine is not a FreeFallReelsEngine, and that null
            // goes straight into the builder.
            var reelsEngine = MachineEnvironment.ReelEngine as FreeFallReelsEngine;
            MachineEnvironment.AbstractActionPlanBuilder = new Slot57FreeFallActionPlanBuilder(reelsEngine,
                MachineEnvironment.LineModel,
                MachineEnvironment.LineRenderObject,
                MachineEnvironment.AnimIconRenderObject,
                "anim0",
                "anim1",
                200f,
                0,
                MachineEnvironment.AnticipatorActivator,
                MachineEnvironment.WildActivator,
                MachineEnvironment.FeatureActivator,
                _graphicsSlotParams.WildIcons,
                _graphicsSlotParams.WildEnumerator,
                _isNWays);
        }
    }
}
