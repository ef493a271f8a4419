/*
 * Returns extended spin data.
 */
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Shared.Slot.SpinRequestor.Spin
{
    public interface IExtendedSpinDataProvider
    {
        IExtendedSpinData GetData();
    }
}
