/*
 * Installs a Slot94ActionPlanBuilder as the game environment's action plan builder and drives its
 * respin flags from respin events. ProcessEnvironment builds it from the environment's reel
 * engine, line model and renderer, animation name, activators and event aggregator, plus the
 * graphics params' wild icons and enumerator. Subscribe registers this object for the three respin
 * events. The handlers dereference the builder, so ProcessEnvironment must have run before any
 * event arrives.
 */
using System;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using Monosyne.Actions.Interval;
using Slots.Common;
using Transform = Monosyne.Scene.V3.Transform;

namespace TelmeRia.Slot.Slot.Slot94;

[Obsolete("Do not reuse slot 94 infra")]
internal class Slot94ActionPlanBuilderComponent : BaseActionPlanBuilderComponent, IListener<Slot94ReSpinsEvents.Start>, IListener<Slot94ReSpinsEvents.End>, IListener<Slot94ReSpinsEvents.Skip>
{
    private Slot94ActionPlanBuilder _actionPlanBuilder;

    /// <summary>
    /// MachineEnvironment must be a GameEnvironment; each cast throws otherwise.
    /// </summary>
    public override void ProcessEnvironment()
    {
        _actionPlanBuilder = new Slot94ActionPlanBuilder(
            ((GameEnvironment)MachineEnvironment).ReelEngine, 
            ((GameEnvironment)MachineEnvironment).LineModel,
            ((GameEnvironment)MachineEnvironment).LineRenderObject, 
            ((GameEnvironment)MachineEnvironment).AnimationName,
            ((GameEnvironment)MachineEnvironment).AnticipatorActivator, 
            ((GameEnvironment)MachineEnvironment).WildActivator,
            ((GameEnvironment)MachineEnvironment).FeatureActivator,
            _graphicsSlotParams.WildIcons,
            _graphicsSlotParams.WildEnumerator,
            MachineEnvironment.EventAggregator);

        ((GameEnvironment)MachineEnvironment).AbstractActionPlanBuilder = _actionPlanBuilder;
    }

    public override void Subscribe()
    {
        MachineEnvironment.EventAggregator.AddListener(this);
    }

    public override void Unsubscribe()
    {
        MachineEnvironment.EventAggregator.RemoveListener(this);
    }

    public void Handle(Slot94ReSpinsEvents.Start message)
    {
        _actionPlanBuilder.IsRespins = true;
    }

    public void Handle(Slot94ReSpinsEvents.End message)
    {
        _actionPlanBuilder.IsRespins = false;
    }

    public void Handle(Slot94ReSpinsEvents.Skip message)
    {
        // A skip outside respins is ignored.
        if(!_actionPlanBuilder.IsRespins) return;

        _actionPlanBuilder.IsSkip = true;
    }
}
