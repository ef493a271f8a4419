/*
 * Creates the slot 79 reel engine from the machine environment's render objects, icon model, reel
 * config, icon enumerator and slot state. It passes false both to the base component and as
 * fixFirstLineShift.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.Slot.Slot79
{
    internal class Slot79ReelEngineComponent : ReelEngineComponent<Slot79ReelEngine>
    {
        public Slot79ReelEngineComponent() : base(false) { }

        public override ReelEngine CreateEngine()
        {
            return new Slot79ReelEngine(
                Game, 
                MachineEnvironment.IconRenderObject, 
                MachineEnvironment.AnimIconRenderObject, 
                MachineEnvironment.IconModel, 
                MachineEnvironment.ReelConfig, 
                MachineEnvironment.IconEnumerator, 
                MachineEnvironment.SlotState,
                false
            );
        }
    }
}
