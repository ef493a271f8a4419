/*
 * Returns the multiplier data for a spin request.
 */
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor
{
    public interface IMultiplierDataProvider
    {
        MultiplierData GetMultiplier();
    }
}
