/*
 * Gives the multi engine environment's response holder as a component. The arrays are returned as
 * held, so writing into them or calling Clear here changes the one shared holder.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The spin response of a multi engine slot split by engine as a service.</summary>
    public class MultiEngineResponseHolderDecoratorComponent : SlotComponent, IMultiEngineResponseHolder
    {
        /// <summary>
        /// The environment is cast on every access; if it is not a MultiEngineMachineEnvironment,
        /// the cast throws InvalidCastException.
        /// </summary>
        private IMultiEngineResponseHolder Holder => ((MultiEngineMachineEnvironment)MachineEnvironment).MultiResponseHolder;

        public List<List<int>>[] SubViewReels => Holder.SubViewReels;
        public List<Line>[] SubWinLines => Holder.SubWinLines;
        public bool[] IsActiveEngines => Holder.IsActiveEngines;

        public void Clear() => Holder.Clear();
    }
}
