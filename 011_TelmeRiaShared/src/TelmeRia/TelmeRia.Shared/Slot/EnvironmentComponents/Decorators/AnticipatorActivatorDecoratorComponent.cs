/*
 * Passes the machine environment's anticipation activator list through as a provider, and reads it
 * afresh on every access.
 */
using System.Collections.Generic;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    public class AnticipatorActivatorDecoratorComponent : SlotComponent, IAnticipatorActivatorProvider
    {
        public IList<IReelAnimationActivator> AnticipatorActivator => MachineEnvironment.AnticipatorActivator;
    }
}
