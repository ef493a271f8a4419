/*
 * Builds the game's action plan builder and stores it on the machine environment. The builder gets
 * a fast-cash line animator made from the same reel engine, line model, animation name and line
 * renderer that the builder itself receives.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot77
{
    internal class JekyllsJackpotActionPlanBuilderComponent : BaseActionPlanBuilderComponent
    {
        public override void ProcessEnvironment()
        {
            var actionPlanBuilder = CreateActionPlanBuilder(MachineEnvironment);
            MachineEnvironment.AbstractActionPlanBuilder = actionPlanBuilder;
        }

        /// <summary>
        /// The environment parameter is not read; every value comes from MachineEnvironment.
        /// </summary>
        private AbstractActionPlanBuilder CreateActionPlanBuilder(GameEnvironment environment)
        {
            var lineAnimator = new JekyllsJackpotFastCashLineAnimator(MachineEnvironment.ReelEngine, MachineEnvironment.LineModel,
                MachineEnvironment.AnimationName, MachineEnvironment.LineRenderObject);
            // The "as" cast passes null when the graphics params do not implement
            // ICustomBonusGraphicsSlotParams.
            return new JekyllsJackpotActionPlanBuilder(MachineEnvironment.ReelEngine,
                MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, MachineEnvironment.AnimationName,
                MachineEnvironment.AnticipatorActivator, MachineEnvironment.WildActivator,
                MachineEnvironment.FeatureActivator, _graphicsSlotParams.WildIcons, _graphicsSlotParams.WildEnumerator, _graphicsSlotParams as ICustomBonusGraphicsSlotParams, lineAnimator);
        }
    }
}
