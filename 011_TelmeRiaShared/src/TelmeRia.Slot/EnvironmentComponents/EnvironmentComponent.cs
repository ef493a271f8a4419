/*
 * Abstract base for slot components that also take part in an environment-processing step. Both
 * hooks are empty virtuals, so subclasses override only what they need.
 */
using TelmeRia.Slot.Components;
using System;

namespace TelmeRia.Slot.EnvironmentComponents
{
    public abstract class EnvironmentComponent : SlotComponent
    {
        [Obsolete("Don`t use this method, it will be removed. Use InitializeAsync instead.")]
        public virtual void OnSlotStarted()
        {

        }

        public virtual void ProcessEnvironment()
        {

        }
    }
}
