using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot199.AnimationProviders
{
    /// <summary>
    /// The flight of a particle of slot 199 from one node to another: the particle takes its start state, flies, and
    /// takes its end state at the destination.
    /// </summary>
    public interface IParticleAnimationProvider
    {
        AbstractIntervalAction GetParticleFlyAnimation(AbstractNode startFlyObject, ControlNode particleObject,
            AbstractNode flyDestinationObject, string startState, string endState);
    }
}
