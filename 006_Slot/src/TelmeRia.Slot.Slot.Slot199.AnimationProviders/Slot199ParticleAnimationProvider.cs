/*
 * Builds a particle flight as a three-step sequence: post startState to the particle's state
 * machine, move it from the start object to the destination with linear interpolation, then post
 * endState.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.SlotCommon.Slot199;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot199.AnimationProviders;

internal class Slot199ParticleAnimationProvider : IParticleAnimationProvider
{
    private readonly int _particleFlyDuration;

    public Slot199ParticleAnimationProvider(Slot199Config config)
    {
        // The duration is read once from the config when the provider is built, so every flight it
        // creates has the same length.
        _particleFlyDuration = config.ParticleFlyDuration;
    }

    public AbstractIntervalAction GetParticleFlyAnimation(
        AbstractNode startFlyObject,
        ControlNode particleObject,
        AbstractNode flyDestinationObject,
        string startState,
        string endState)
    {
        FuncIntervalAction action = new FuncIntervalAction(
            () =>
            {
                particleObject.PostStateMachineEvent(startState);
            }, true);

        FuncIntervalAction endAction = new FuncIntervalAction(
            () =>
            {
                particleObject.PostStateMachineEvent(endState);
            }, true);

        MoveFromToObjectAction lastFlyAnimation = new MoveFromToObjectAction(particleObject, startFlyObject, flyDestinationObject)
        {
            DurationInMilliseconds = _particleFlyDuration,
            InterpolateFunction = Vector2D.LinearInterpolationDelegate
        };

        // Because the sequence runs its steps one after another, endState is posted only after the
        // move completes.
        return new SequenceInterval(
            new List<AbstractIntervalAction>
            {
                action,
                lastFlyAnimation,
                endAction
            });
    }
}
