/*
 * Sets up the inner jackpot component with five jackpots and their name keys. It keeps only
 * progressive states with id 0 to 4, so a state with id 5 is dropped.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.InnerJackpot;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot248
{
    class Slot248JackpotsComponent : InnerJackpotComponent
    {
        public Slot248JackpotsComponent() : base(Slot248Constants.JackpotsCount, Slot248Constants.JackpotNames) {}

        protected override List<ProgressiveState> GetProgressiveStates(SpinResponse current)
        {
            return (current?.ProgressiveStates).Cast<ProgressiveState>().Where(x => x.id < _jackpotsCount).ToList();
        }
    }
}
