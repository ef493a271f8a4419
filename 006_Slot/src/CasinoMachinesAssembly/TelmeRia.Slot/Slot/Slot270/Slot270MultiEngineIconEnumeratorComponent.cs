/*
 * Overrides the base free-spins start hook with an empty body, so starting general free spins
 * triggers nothing in this enumerator component.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot270
{
    internal class Slot270MultiEngineIconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        protected override void OnStartGeneralFreeSpins(SpinResponse spinResponse)
        {
        }
    }
}
