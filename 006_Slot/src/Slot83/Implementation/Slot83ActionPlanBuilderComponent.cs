/*
 * Environment component that installs a Slot83ActionPlanBuilder as the machine environment's
 * action plan builder. The builder gets the cloning component supplied at construction, the reels
 * game captured in Load, and the engine, line model, renderer, activators and wild settings from
 * the environment. Load must run before ProcessEnvironment, otherwise the builder receives a null
 * reels game.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot83
{
    internal class Slot83ActionPlanBuilderComponent : BaseActionPlanBuilderComponent
    {
        private readonly Slot83IconsCloningComponent _iconsCloningComponent;
        private BaseReelsGame _reelsGame;

        public override void Load(LoadContext context)
        {
            base.Load(context);
            _reelsGame = context.ReelsGame;
        }

        public Slot83ActionPlanBuilderComponent(Slot83IconsCloningComponent iconsCloningComponent)
        {
            this._iconsCloningComponent = iconsCloningComponent;
        }

        public override void ProcessEnvironment()
        {
            AbstractActionPlanBuilder actionPlanBuilder = CreateActionPlanBuilder(MachineEnvironment);
            // Replaces whatever action plan builder the environment held before this component
            // ran.
            MachineEnvironment.AbstractActionPlanBuilder = actionPlanBuilder;
        }
        
        private AbstractActionPlanBuilder CreateActionPlanBuilder(GameEnvironment environment)
        {
            // The environment argument is MachineEnvironment itself, so the builder's sound model
            // comes from the same environment as its engine and activators.
            return new Slot83ActionPlanBuilder(MachineEnvironment.ReelEngine, MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, MachineEnvironment.AnimationName,
                MachineEnvironment.AnticipatorActivator, MachineEnvironment.WildActivator, MachineEnvironment.FeatureActivator, _graphicsSlotParams.WildIcons, _graphicsSlotParams.WildEnumerator, _iconsCloningComponent, environment, _reelsGame);
        }
    }
}
