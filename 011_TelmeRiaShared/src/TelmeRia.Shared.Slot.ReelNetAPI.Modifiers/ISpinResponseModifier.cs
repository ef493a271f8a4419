/*
 * Applies a change to a spin response and returns nothing.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Slot.ReelNetAPI.Modifiers
{
    public interface ISpinResponseModifier
    {
        void Modify(SpinResponse response);
    }
}
