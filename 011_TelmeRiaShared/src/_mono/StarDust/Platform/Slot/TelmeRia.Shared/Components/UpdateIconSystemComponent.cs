/*
 * Registers an icon update system on the reel engine during Initialize, built from the engine's
 * entities, icon enumerator, config and components.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using Monosyne.Entities;
using ReelsEngine;
using ReelsEngine.Systems;

namespace TelmeRia.Slot.Components
{
    public class UpdateIconSystemComponent : SlotComponent
    {
        public override void Initialize()
        {
            base.Initialize();
            ReelEngine engine = MachineEnvironment.ReelEngine;
            AbstractSystem updateIconSystem = new UpdateIconSystem(engine.EntitiesEngine, engine.IconEnumerator, engine.InternalConfig, engine.EntityComponents);
            // Sets this system's UpdateOrder to 301; each Initialize call registers a new
            // instance.
            updateIconSystem.UpdateOrder = 301;
            updateIconSystem.Register();
        }
    }
}
