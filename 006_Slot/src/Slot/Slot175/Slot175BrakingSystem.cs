/*
 * Stops a reel entity by dropping its acceleration interpolation. It then attaches a
 * BrakingCalculationInfo holding the entity's position and velocity at that moment.
 */
namespace TelmeRia.Slot.Slot.Slot175
{
    using ReelsEngine;
    using ReelsEngine.Components;
    using ReelsEngine.EntityTools;
    using ReelsEngine.Systems;
    using Monosyne;
    using Monosyne.Entities;

    internal class Slot175BrakingSystem : BrakingSystem
    {
        public Slot175BrakingSystem(Engine engine, EntityComponentCollection components) 
            : base(engine, components)
        {
        }

        protected override void StopEntity(Entity entity)
        {
            // The interpolation component is removed before the snapshot, so the recorded velocity
            // is the one the entity has at this point.
            entity.Remove(this.Components.AccelerationInterpolate);

            var position = entity.Get(this.Components.Position);
            var velocity = entity.Get(this.Components.Velocity);

            entity.Add(
                this.Components.BrakingCalculationInfo,
                new BrakingCalculationInfo()
                {
                    Position = position,
                    Velocity = velocity
                });
        }
    }
}
