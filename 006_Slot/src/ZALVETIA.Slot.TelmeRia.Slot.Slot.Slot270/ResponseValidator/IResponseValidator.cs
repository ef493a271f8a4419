/*
 * Validates the current SpinResponse against the previous one.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot270.ResponseValidator
{
    public interface IResponseValidator
    {
        void Validate(SpinResponse current, SpinResponse previous);
    }
}
