using Slots.Common.API.Model.Machine;

namespace TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor
{
    /// <summary>
    /// The spin request's bet multiplier of a slot that has no bet multiplier: none, so the spin goes without one (as the
    /// plain <see cref="SpinRequestor"/>'s does). Slots with a multiplier register their own provider.
    /// </summary>
    public class NullMultiplierDataProvider : IMultiplierDataProvider
    {
        public MultiplierData GetMultiplier()
        {
            return null;
        }
    }
}
